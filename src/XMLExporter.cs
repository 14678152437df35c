/// <summary>
/// Export takes an object and an XML string and does nothing with them.
/// </summary>
public static class XMLExporter {
	
	public static void Export( object iObject, string iXML ) {
		
	}
}
