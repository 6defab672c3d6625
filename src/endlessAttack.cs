using UnityEngine;

// The tall-guy opponent: attacked as the fat guy is.
public class endlessAttack : attackedByOthers {

	/// <summary>
	/// Exposes the inherited isCrashed flag, read-only, under this name.
	/// </summary>
	public bool isHbCrashed { get { return isCrashed; } }
}
