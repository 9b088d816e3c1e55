using UnityEngine;

namespace tk2dRuntime
{
	/// <summary>
	/// Interface for objects to request re-building of tilemap just before build happens.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Return true for anything you're interested in.
		/// </summary>
		bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
		
		/// <summary>
		/// This method is called only if UsesSpriteCollection returned true.
		/// </summary>
		void ForceBuild();
	}
}
