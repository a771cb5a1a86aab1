/*
 * Models a condition as a tree of groups and expression leaves, evaluates it against a variable
 * source and persists it as XML. Condition.Check walks the tree through GetExpRecurse, which
 * writes each leaf's result as '+' or '-', each group as parentheses and each NextOperation as '&'
 * or '|'. It then hands that string to PolishNotationCondition for the final value.
 * ConditionsCheckSource is a dictionary-backed variable source for that walk. Parent links are
 * left out of the XML and are set again by ConditionGroup.Add and by every read of Nodes.
 */
using Solrovan.Parser;
using Solrovan.Serialization;

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Solrovan.Conditions
{
	public class ConditionsCheckSource : Base.IVariablesContext
	{
        private Dictionary<string, object> varTable = new Dictionary<string, object>();
		/// <summary>
		/// Get/Set
		/// </summary>
		public Dictionary<string, object> VarTable
        {
			get { return varTable; }
			set
            {
				if (varTable == value)
					return;
				varTable = value;
            }
        }

		public virtual object GetValue(string name)
		{
			// Unknown names yield null, the same as a name stored with a null value.
			if (VarTable.ContainsKey(name))
				return VarTable[name];
			return null;
		}

		public ConditionsCheckSource()
		{

		}
	}

	[Serializable]
	public class ConditionGroup : ConditionItem, IConditionGroup
    {
		protected List<ConditionItem> nodes = null;
		public ConditionGroup() : base()
		{
			nodes = new List<ConditionItem>();
		}

		public void Add(ConditionItem item)
		{
			nodes.Add(item);
			item.Parent = this;
		}

		/// <summary>
		/// Get/Set
		/// </summary>
		public List<ConditionItem> Nodes
		{
			get
			{
				// Parent is not serialized, so each read of Nodes points every child back at this
				// group, for example after XML deserialization or after a list was assigned
				// through the setter.
				foreach(ConditionItem item in nodes)
				{
					if(item.Parent != this)
						item.Parent = this;
				}
				return nodes;
			}
			set
			{
				if (nodes == value)
					return;
				nodes = value;
			}
		}



		/// <summary>
		/// Get Уровни вложенности
		/// </summary>
		public int Levels
		{
			get
			{
				int result = 0;
				GetLevels(ref result);
				return result;
			}
		}

		/// <summary>
		/// Adds one for this group plus the deepest subgroup's count: an empty or leaf-only group
		/// gives 1, and a group holding one leaf-only subgroup gives 1 + 1 = 2.
		/// </summary>
		internal void GetLevels(ref int levels)
		{
			levels++;
			int maxv = 0;
			foreach (ConditionItem item in nodes)
			{
				if (item is ConditionGroup)
				{
					ConditionGroup group = ((ConditionGroup)item);
					int subgroup = 0;
					group.GetLevels(ref subgroup);
					if (subgroup > maxv)
						maxv = subgroup;
				}
			}
			levels += maxv;
		}
}

[Serializable]
public class ConditionExpression : ConditionItem, IConditionExpression
{
	string varName;
	VariablesTypesComponents.CalcExpression calc = null;

	public ConditionExpression() : base()
	{
	}

	public ConditionExpression(VariablesTypesComponents.CalcExpression calcexp) : this()
	{
		Calc = calcexp;
	}
	/// <summary>
	/// Get/Set
	/// </summary>
	public string VarName
    {
        get
        {
			return varName;
        }
        set
        {
			varName = value;
        }
    }

	/// <summary>
	/// Get/Set
	/// </summary>
	public VariablesTypesComponents.CalcExpression Calc
	{
		get
		{
			return calc;
		}
		set
		{
			if (calc == value)
				return;
			calc = value;
			if (calc != null)
			{
				// The expression registers itself as owner of the new calculator; setting Calc to
				// null leaves the old calculator's back link as it was.
				calc.ConditionExpression = this;
			}
		}
	}

	public bool GetResult(Base.IVariablesContext source, out bool error)
	{
		if (calc == null)
		{
			error = true;
			return false;
		}
		return calc.GetResult(source, out error);
	}
}

	/// <summary>
	/// Общий класс для хранения и проверки условий.
	/// </summary>
	[Serializable]
	public class Condition : ICondition, ICloneable
	{
		SerDictionary<string, Base.VariableDescription> varTypesTable = null;
		ConditionGroup group = null;
		string prev_exp_string = string.Empty;
		PolishNotationCondition strFilter = null;


		public Condition() : base()
		{
		}

		/// <summary>
		/// Get/Set
		/// </summary>
		public SerDictionary<string, Base.VariableDescription> VarTypesTable
		{
			get
			{
				return varTypesTable;
			}
			set
			{
				if (varTypesTable == value)
					return;
				varTypesTable = value;
			}
		}

		public ConditionGroup Group
		{
			get { return group; }
			set
			{
				if (group == value)
					return;
				group = value;
			}
		}



		public object Clone()
		{
			// Deep copy by XML round trip: only the public serialized state, VarTypesTable and
			// Group, is carried over, so the copy starts with no cached parser or previous string.
			XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
			using (MemoryStream memoryStream = new MemoryStream())
			{
				xmlSerializer.Serialize(System.Xml.XmlWriter.Create(memoryStream), this);
				memoryStream.Flush();
				memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
				return xmlSerializer.Deserialize(System.Xml.XmlReader.Create(memoryStream));
			}
		}

		private void SetOperator(ELogicOperarions oper, ref string result)
		{
			// Operators other than And and Or append nothing.
			switch (oper)
			{
				case ELogicOperarions.And:
					result += @"&";
					break;
				case ELogicOperarions.Or:
					result += @"|";
					break;
			}

		}


		/// <summary>
		/// Example: a group with leaf A true, joined by And to leaf B false whose operation is
		/// neither And nor Or, yields "(+&amp;-)" followed by the group's own operator symbol. An
		/// error from any leaf inside a group sets result to null and stops the walk.
		/// </summary>
		private void GetExpRecurse(ConditionItem item, Base.IVariablesContext source, ref string result, ref bool error)
		{
			if (error)
				return;
			if (item is ConditionGroup)
			{
				ConditionGroup group = (ConditionGroup)item;

				result += @"(";
				foreach (ConditionItem nd in group.Nodes)
				{
					GetExpRecurse(nd, source, ref result, ref error);
					if (error)
					{
						result = null;
						return;
					}
				}
				result += @")";
				SetOperator(item.NextOperation, ref result);
				return;
			}
			if (item is ConditionExpression)
			{
				ConditionExpression condition = (ConditionExpression)item;
				result += condition.GetResult(source, out error) ? "+" : "-";
				SetOperator(item.NextOperation, ref result);
			}
		}

		#region Загрузка/Сохранение

		public void Save(string filename)
		{
			XmlSerializer ser = new XmlSerializer(this.GetType());
			using (MemoryStream ms = new MemoryStream())
			{
				// Serializing into memory before deleting the old file means a serialization
				// failure leaves the existing file in place.
				ser.Serialize(ms, this);
				if (File.Exists(filename))
					File.Delete(filename);

				using (FileStream str = new FileStream(filename, FileMode.CreateNew))
				{
					ms.WriteTo(str);
				}
			}
		}

		public static Condition Load(string filename)
		{
			Condition result = null;
			XmlSerializer ser = new XmlSerializer(typeof(Condition));
			// A missing file or any deserialization failure returns null; errors while opening an
			// existing file are not caught.
			if (!File.Exists(filename))
				return null;
			using (FileStream str = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				try
				{
					result = (Condition)ser.Deserialize(str);
				}
				catch
				{
					result = null;
				}
			}
			return result;
		}
		#endregion


		public bool Check(Base.IVariablesContext source, out bool error)
		{
			if (source == null)
				throw new System.Exception("Source object is null");

			error = false;
			string prev_result = string.Empty;
			GetExpRecurse(Group, source, ref prev_result, ref error);

			// A null Group produces no text, so Check ends here with false and error still false.
			if (prev_result == string.Empty)
				return false;

			if (strFilter == null || prev_exp_string != prev_result)
			{
				strFilter = new Solrovan.Parser.PolishNotationCondition(prev_result);
			}

			StringFilterResult result_value = StringFilterResult.False;

			// A leaf error makes the result Error, which returns false just as False does; only
			// the out flag tells the two apart.
			if (!error)
				result_value = strFilter.ExpResult(string.Empty);
			else
				result_value = StringFilterResult.Error;
			return (result_value == StringFilterResult.True);
		}
		/// <summary>
		/// Runs the same evaluation but discards the error flag, so the caller cannot tell an error
		/// from a plain false.
		/// </summary>
		public bool Check(Base.IVariablesContext source)
		{
			bool error;
			return this.Check(source, out error);
		}
	}
}
