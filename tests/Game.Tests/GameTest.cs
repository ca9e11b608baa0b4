using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// The engine stand-in keeps its state in statics: every test starts from a reset.
	public abstract class GameTest
	{
		protected GameTest() { PlayerLoop.Reset(); }
	}
}
