/*
 * Loads image files from the streaming assets folder into textures, caches them by filename, and
 * assigns them to UI images, materials or sprite renderers. Each assigning method checks the
 * shared dictionary first and reads from disk through LoadTexture2D only on a miss. Sprites are
 * rebuilt on every call from the cached texture, covering the full texture with a centred pivot.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSAsssetManager {
	private static SSAsssetManager _instance;
	
	private Dictionary<string, Texture2D> textureDictionary = new Dictionary<string, Texture2D>();

	public static SSAsssetManager instance {
		get {
			if(_instance==null){
				_instance = new SSAsssetManager();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Reads the whole file and caches the texture under the filename exactly as passed;
	/// Dictionary.Add throws for a key already cached, so call this only after a cache miss.
	/// </summary>
	public Texture2D LoadTexture2D(string filename){
		string filePath = System.IO.Path.Combine (Application.streamingAssetsPath, filename);

		byte[] textureData = System.IO.File.ReadAllBytes(filePath);
		// The 1024x1024 size is provisional; LoadImage resizes the texture to the decoded image's
		// own dimensions.
		Texture2D nTex = new Texture2D(1024, 1024);
		nTex.LoadImage (textureData); 
		textureData = null;
		textureDictionary.Add (filename, nTex);
		return nTex;
	}

	public void LoadTextureForImage(UnityEngine.UI.Image image, string texture){
		if(textureDictionary.ContainsKey(texture)){
			image.sprite = Sprite.Create(textureDictionary[texture], new Rect(0,0, textureDictionary[texture].width,textureDictionary[texture].height), new Vector2(0.5f,0.5f));
		}else{
			Texture2D tex = LoadTexture2D(texture);
			image.sprite = Sprite.Create(tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
		}
	}

	public void LoadTextureForMaterial(Material material, string texture){
		if(textureDictionary.ContainsKey(texture)){
			material.mainTexture = textureDictionary[texture];
		}else{
			Texture2D tex = LoadTexture2D(texture);
			material.mainTexture = tex;
		}
	}
	
	public void LoadTextureForSprite(SpriteRenderer sprite, string texture){
		if(textureDictionary.ContainsKey(texture)){
			sprite.sprite = Sprite.Create(textureDictionary[texture], new Rect(0,0, textureDictionary[texture].width,textureDictionary[texture].height), new Vector2(0.5f,0.5f));
		}else{
			Texture2D tex = LoadTexture2D(texture);
			sprite.sprite = Sprite.Create(tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f));
		}
	}
}
