/*
 * Loads sprite atlases from Resources by folder convention and puts a named sprite onto a
 * UISprite, optionally through a grey-tinted copy of the atlas. Each assignment takes a
 * caller-held cleanup action by ref. AssignSprite first runs and clears the previous action, then
 * stores a new one that undoes this assignment, so one variable per sprite keeps at most one
 * shadow copy alive. The Idle and default helpers build the atlas path and sprite name from an id
 * and a fixed state.
 */
using UnityEngine;

public static class Atlases {
	public static UIAtlas LoadAtlas(string atlasPath) {
		return Resources.Load<UIAtlas>(atlasPath);
	}

	public static UIAtlas LoadCharacterAtlas(string characterId, string atlasName) {
		// The atlas name fills both the folder and the asset name: ids "c01" and "c01_Idle1" give
		// "Character Atlases/c01/c01_Idle1/c01_Idle1".
		string atlasPath = string.Format("Character Atlases/{0}/{1}/{1}", characterId, atlasName);
		return LoadAtlas(atlasPath);
	}

	public static UIAtlas LoadSubCharacterAtlas(string subCharacterId, string atlasName) {
		string atlasPath = string.Format("Sub Character Atlases/{0}/{1}/{1}", subCharacterId, atlasName);
		return LoadAtlas(atlasPath);
	}

	public static UIAtlas LoadFieldItemAtlas(string fieldItemId, string atlasName) {
		string atlasPath = string.Format("Field Item Atlases/{0}/{1}/{1}", fieldItemId, atlasName);
		return LoadAtlas(atlasPath);
	}

	public static void AssignSprite(
			UISprite targetSprite
		,	UIAtlas sourceAtlas
		,	string spriteName
		,	bool isShadow
		,	ref System.Action clean
	) {
		if (clean != null) {
			clean();
			clean = null;
		}

		if (isShadow) {
			// Working on an instantiated copy leaves the shared atlas, and every other sprite
			// using it, untouched.
			sourceAtlas = (UIAtlas)Object.Instantiate(sourceAtlas);

			var material = new Material(Shader.Find("Custom/Shadow"));
			material.color = new Color(0.4f, 0.4f, 0.4f);
			material.mainTexture = sourceAtlas.texture;
			sourceAtlas.spriteMaterial = material;
		}

		targetSprite.atlas = sourceAtlas;
		targetSprite.spriteName = spriteName;
		targetSprite.MakePixelPerfect();

		var cleaned = false;

		// The closure sees sourceAtlas after its reassignment, so it destroys only the copy; the
		// cleaned flag makes later calls do nothing.
		clean = () => {
			if (cleaned) {
				return;
			}

			if (isShadow && sourceAtlas) {
				Object.Destroy(sourceAtlas.spriteMaterial);
				Object.Destroy(sourceAtlas.gameObject);
			}

			targetSprite.atlas = null;

			cleaned = true;
		};
	}

	public static void AssignIdleCharacterSprite(
			UISprite sprite
		,	string characterId
		,	bool isShadow
		,	ref System.Action clean
	) {
		var state = "Idle1";

		var atlas = LoadCharacterAtlas(characterId, characterId + "_" + state);
		var spriteName = string.Format("{0}_{1}_1", characterId, state);

		AssignSprite(sprite, atlas, spriteName, isShadow, ref clean);
	}

	public static void AssignIdleSubCharacterSprite(
			UISprite sprite
		,	string subCharacterId
		,	bool isShadow
		,	ref System.Action clean
	) {
		var state = "Idle1";

		var atlas = LoadSubCharacterAtlas(subCharacterId, subCharacterId + "_" + state);
		var spriteName = string.Format("{0}_{1}_1", subCharacterId, state);

		AssignSprite(sprite, atlas, spriteName, isShadow, ref clean);
	}

	public static void AssignDefaultFieldItemSprite(
			UISprite sprite
		,	string fieldItemId
		,	bool isShadow
		,	ref System.Action clean
	) {
		var state = "Normal";

		var atlas = LoadFieldItemAtlas(fieldItemId, fieldItemId + "_" + state);
		var spriteName = string.Format("{0}_{1}_1", fieldItemId, state);

		AssignSprite(sprite, atlas, spriteName, isShadow, ref clean);
	}
}
