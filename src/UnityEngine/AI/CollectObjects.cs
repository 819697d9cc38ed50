namespace UnityEngine.AI
{
	/// <summary>
	/// All is explicitly 0, so default(CollectObjects) is All; Volume is 1 and Children is 2.
	/// </summary>
	public enum CollectObjects
	{
		All = 0,	// Use all active scene objects
		Volume,		// Use renderers inside specified volume
		Children	// Use all active children game objects
	}
}
