using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class LevelsInfo {
	public List<LevelInfo> levels = new List<LevelInfo>();

	// One LevelInfo for each level element of the XML text asset at path.
	public LevelsInfo(string path){
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load(path)).text);
		foreach (XmlNode level in doc.GetElementsByTagName("level")){
			levels.Add(new LevelInfo());
		}
	}
}
