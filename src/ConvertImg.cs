/*
 * Static helpers that move images between Base64 strings, PNG bytes, Texture2D and Sprite. Strings
 * are built from a file's raw bytes or a texture's PNG encoding. Decoding goes from Base64 to
 * bytes to a texture through LoadImage, and sprites cover the whole texture with a centred pivot.
 */
using System.IO;
using System;
using UnityEngine;
public class ConvertImg
{
    public static string convPngToStrFromPath(string path)
    {
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader binaryReader = new BinaryReader(fileStream);

		// Reads the whole file in one call, sized from the stream length.
		byte[] imgByte = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
		binaryReader.Close();

		string imgStr = Convert.ToBase64String(imgByte);
		return imgStr;
    }

    public static string convTex2DToStr(Texture2D tex2D)
    {
		byte[] textureByte = tex2D.EncodeToPNG();
		string textureStr = Convert.ToBase64String(textureByte);
		return textureStr;
    }

    public static Texture2D convStrToTex2D(string stringData)
    {
		// FromBase64String throws FormatException on text that is not valid Base64.
		byte[] textureByte = Convert.FromBase64String(stringData);
		// The 0×0 size is only a starting size; LoadImage resizes the texture to the decoded
		// image.
		Texture2D tex2D = new Texture2D(0, 0);
		tex2D.LoadImage(textureByte);
		return tex2D;
    }

    public static Sprite convStrToSprite(string stringData)
    {
		Texture2D tex2D = ConvertImg.convStrToTex2D(stringData);
		// Pivot (0.5, 0.5) centres the sprite on its object.
		Sprite sprite = Sprite.Create(tex2D, new Rect(0, 0, tex2D.width, tex2D.height), new Vector2(0.5f, 0.5f));
		return sprite;
    }

    public static Sprite convTex2DToSprite(Texture2D texture2D)
    {
		Sprite sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
		return sprite;
    }
}
