/*
 * TextFetcher loads one language's text asset into a dictionary from ID to string and returns
 * strings by ID. It can fill '%' placeholders with parameters or pick one of several IDs at
 * random. Load has to run before any lookup; both Fetch overloads call Start, which loads English,
 * when nothing is loaded yet.
 */
using System;
using System.Collections.Generic;
using Core;
using UnityEngine;

public enum Languages {
	English,
	Danish,
	Num, // Keep this last
}

public class TextFetcher : MonoBehaviour {

	Dictionary<string, string> texts;

	public void Start() {
		Load(Languages.English);
	}

	Languages language;
	public Languages Language {
		get {return language;}
		set {language = value;}
	}

	public void Load(Languages language) {

		this.Language = language;
		// The enum value is used as an index into Constants.TextAssets, so the order of the assets
		// must match the order of the enum.
		TextAsset text = Constants.TextAssets[(int)language];

		texts = new Dictionary<string, string>();

		string[] lines = text.text.Split('\n');
		foreach (string line in lines) {
			// A line is skipped when its trimmed text starts with '#' or is at most one character
			// long.
			if (line.Trim().StartsWith("#") || line.Trim().Length <= 1) {
				continue;
			}

			String value = "";

			// Each remaining line splits at its first colon into a trimmed key and a value. A line
			// with no colon gives index -1, and the Substring call then throws
			// ArgumentOutOfRangeException.
			int index = line.IndexOf(':');
			string textID = line.Substring(0, index).Trim();
			value = line.Substring(index + 1);
			value = value.TrimStart('\t', ' ').TrimEnd('\r');

			if (texts.ContainsKey(textID)) {
				Debug.Log("Language: "+Language+" TextID: "+textID+" - Already exists! Have you defined it twice?");
			}
			else {
				// Each '|' becomes a newline. When a key is defined twice, the first value is kept
				// and the second is only logged.
				value = value.Replace('|', '\n');
				texts.Add(textID, value);
			}
		}
	}

	public string Fetch(string textID, string[] parameters = null) {
		if(texts == null) {
			this.Start();
		}
		if (texts.ContainsKey(textID)) {
			string output = "";

			if (parameters != null) {
				// Example: "Hi %, you have % coins" with ["Ann", "3"] splits into three parts and
				// gives "Hi Ann, you have 3 coins". Extra parameters are ignored, and each '%'
				// that has no parameter is dropped.
				string[] parts = texts[textID].Split('%');

				int index = 0;
				foreach (string s in parts) {
					output += s;
					if (index++ < parameters.Length && index < parts.Length) {
						output += parameters[index - 1];
					}
				}
			}
			else {
				output = texts[textID];
			}

			return output;
		}
		Debug.Log("Language: "+Language+" TextID: "+textID+" - Could not be found.");
		// An unknown ID is logged and the ID itself is returned as the text.
		return textID;
	}

	public string Fetch(string[] textIDs, string[] parameters = null) {
		if(texts == null) {
			this.Start();
		}

		// The IDs are checked only in the editor, where a missing ID is logged and the first ID is
		// returned. Elsewhere a missing ID makes the dictionary indexer throw
		// KeyNotFoundException. The integer Random.Range excludes its maximum, so any index from 0
		// to Length-1 can be picked.
		if(Application.isEditor){
			bool found = false;
			foreach (string textID in textIDs) {
				if (!texts.ContainsKey(textID)) {
					Debug.Log("Language: "+Language+" TextID: "+textID+" - Could not be found.");
					found = true;
				}
			}
			if(found) return textIDs[0];
		}
		return texts[textIDs[UnityEngine.Random.Range(0, textIDs.Length)]];
	}
}
