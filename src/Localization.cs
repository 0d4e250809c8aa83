/*
 * Keeps one lazily made shared instance with the language and an XML dictionary, which
 * setDictionary loads from a Resources text asset.
 */
using UnityEngine;
using System.Xml;

public class Localization {
	public enum Language { EN, DE, PL, PT, ES, FR, ZHCN, JP, IT, KO }

	private static Localization _instance;
	public Language lang;
	private XmlDocument dictionary;

	public static Localization instance{
		get{
			if (_instance == null){
				_instance = new Localization();
			}
			return _instance;
		}
	}

	public static void setDictionary(string path){
		instance.dictionary = new XmlDocument();
		instance.dictionary.LoadXml(((TextAsset)Resources.Load(path)).text);
	}
}
