using System.Runtime.CompilerServices;

namespace MediaPlanner.ObjectModel
{
	/// <summary>
	/// A stored object: its Id is below zero until the database gives it one. Two stored objects
	/// with the same Id are equal, so an object read again selects the same item in a list; an
	/// unsaved one equals only itself.
	/// </summary>
	public abstract class Entity
	{
		protected Entity()
		{
			Id = -1;
		}

		public int Id { get; set; }

		public bool IsNew()
		{
			return Id < 0;
		}

		public override bool Equals(object obj)
		{
			Entity other = obj as Entity;
			if (other == null || other.GetType() != GetType())
				return false;
			return Id < 0 ? ReferenceEquals(this, other) : Id == other.Id;
		}

		public override int GetHashCode()
		{
			return Id < 0 ? RuntimeHelpers.GetHashCode(this) : Id;
		}
	}
}
