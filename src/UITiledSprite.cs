using UnityEngine;

/// <summary>
/// Sprite with support for tiling.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Convenience function that returns 'Tiled'.
	/// </summary>

	public override Type type { get { return Type.Tiled; } }
}
