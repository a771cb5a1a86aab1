// Stand-in for the maker's ToolBox library (ToolBox.Reports.NodeData): a tree of named values
// that a report turns into XML elements.
using System.Collections.Generic;

namespace ToolBox.Reports
{
	public class NodeData
	{
		public string nodeName;
		public string nodeValue;
		public List<NodeData> internalNodes = new List<NodeData>();

		/// <summary>A nameless node: a container whose children stand for it.</summary>
		public NodeData()
		{
		}

		/// <summary>A node without a value: only its children make its content.</summary>
		public NodeData(string name)
		{
			nodeName = name;
		}

		public NodeData(string name, string value)
		{
			nodeName = name;
			nodeValue = value;
		}

		/// <summary>Whether the node has no value of its own.</summary>
		public bool IsEmptyNode
		{
			get { return nodeValue == null; }
		}

		/// <summary>Adds the child last and returns it.</summary>
		public NodeData InsertChild(NodeData child)
		{
			internalNodes.Add(child);
			return child;
		}

		/// <summary>The first child of that name, or null.</summary>
		public NodeData GetChildByName(string name)
		{
			return internalNodes.Find(node => node.nodeName == name);
		}

		/// <summary>
		/// The first child named nodeName that has a child named childName with the value
		/// childValue, or null.
		/// </summary>
		public NodeData TryToGetNode(string nodeName, string childName, string childValue)
		{
			return internalNodes.Find(node => node.nodeName == nodeName &&
				node.internalNodes.Exists(child => child.nodeName == childName && child.nodeValue == childValue));
		}
	}
}
