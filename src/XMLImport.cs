/*
 * Component holding an XML asset whose Import and Export report true without doing any work.
 */
using UnityEngine;

public class XMLImport : MonoBehaviour, IXMLImport {
	public TextAsset XML;
	
	public bool Import(){
		return true;
	}
	
	public bool Export() {
		return true;
	}
}
