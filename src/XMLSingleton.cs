/*
 * Singleton whose Import passes itself and the assigned XML asset's text to XMLUtility.Import;
 * Export reports false.
 */
using UnityEngine;

public abstract class XMLSingleton<T> : SingletonMonoBehaviour<T> , IXMLImport where T : XMLSingleton<T> {
	
	public TextAsset XML;
	
	public bool Import(){
		XMLUtility.Import( this, XML.text );
		
		return true;
	}
	
	public bool Export(){
		return false;
	}
}
