using System.Collections.Generic;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Utils
{
	public static class MediaPlanUtils
	{
		/// <summary>
		/// How long the network's static spots take in each of its blocks, in milliseconds.
		/// </summary>
		public static int GetStaticBlockValue(int networkId, List<StaticBlock> staticBlocks)
		{
			int duration = 0;
			foreach (StaticBlock block in staticBlocks)
				if (block.NetworkId == networkId)
					duration += block.Duration;
			return duration;
		}
	}
}
