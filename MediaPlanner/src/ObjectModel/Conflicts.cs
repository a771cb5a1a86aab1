namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// What may be wrong with a spot's position or a block of the schedule.
	/// </summary>
	public enum Conflicts
	{
		None,
		MaxBlockLengthOverflow,
		WholenessViolated,
		AttributeConflictFull,
		SpotIsAbsent,
		BlockTrailersCountOverflow,
		PhonogramMarkedDeleted,
		MoreThenOneFirstTrailer,
		MoreThenOneSecondTrailer,
		MoreThenOneThirdTrailer,
		MoreThenOneLastTrailer,
		SpotDoNotContainSectoring,
		MoreThenOneSpotInBlockForClient,
		VoiceRepeatBlocksCheck,
		MinNonRepeatableInterval,
		SpotRuntimeIsEmpty,
		BadFrequency,
		BlockNotFound,
		BroadcastConflict,
		NoBroadcastBlock,
		NoBroadcastPhonogram,
		SpotsWithSamePostions
	}
}
