/*
 * Measures how wide a string would be drawn by a given TextMesh, in world units, by adding up its
 * font's glyph advances.
 */
using UnityEngine;

public class TextSize {

	TextMesh textMesh;


	public TextSize(TextMesh tm)
	{
		this.textMesh = tm;
	}

	public float GetTextWidth(string s)
	{
		float width = 0;
		// The glyphs must be requested first, because a dynamic font gives character info only for
		// glyphs already requested at that size and style.
		textMesh.font.RequestCharactersInTexture(s, textMesh.fontSize, textMesh.fontStyle);
		foreach (char c in s)
		{
			CharacterInfo info;
			if (textMesh.font.GetCharacterInfo(c, out info, textMesh.fontSize, textMesh.fontStyle))
			{
				width += info.advance;
			}
		}
		// Glyphs without info add nothing. For example, three glyphs of advance 16 with
		// characterSize 1 and scale x 1 give 48 × 1 × 0.1 × 1 = 4.8.
		return width * textMesh.characterSize * 0.1f * textMesh.transform.localScale.x;
	}
}
