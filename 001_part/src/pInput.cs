/*
 * Shows one glyph from a texture atlas by setting the texture offset and scale to a single tile.
 */
using UnityEngine;

[System.Serializable]
public class pInput : MonoBehaviour {
	
	[SerializeField]
	private int uvAnimationTileX; // UV Animation Tile number (x)
	[SerializeField]
	private int uvAnimationTileY; // UV Animation Tile number (y)
	
	public virtual void SetUVTile(int x, int y) {
		uvAnimationTileX = x;
		uvAnimationTileY = y;
	}
	
	public virtual void SetText(int index) {
		// Indexes past the last tile wrap; a tile count of zero makes this modulo throw.
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		int u = index % uvAnimationTileX;
		int v = index / uvAnimationTileX;
		// Rows are counted from the top of the texture, because the texture's V axis starts at the
		// bottom. For example, with a 4×4 grid, index 6 gives u=2 and v=1, which yields offset
		// (0.5, 0.5).
		Vector2 offset = new Vector2(u * size.x, 1 - size.y - v * size.y);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
	}
}
