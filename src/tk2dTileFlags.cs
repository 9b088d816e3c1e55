/// <summary>
/// Combinable flip and 90-degree rotation flags for tiles, stored in bits 24 to 26.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26
};
