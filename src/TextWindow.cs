/*
 * A UIWindow that draws its text into textBox before opening. The single-position overloads pass
 * the same point as start and end, so the window does not move, and the shortest overload uses a
 * time of 0.
 */
using UnityEngine;

public class TextWindow : UIWindow {

	public TextBox textBox;
	
	public void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iPosition,string iText)
	{
		open(iResumeObject,iReactionType,iPosition,iPosition,0.0f,iText);
	}
	public void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iPosition,float iTime,string iText)
	{
		open(iResumeObject,iReactionType,iPosition,iPosition,iTime,iText);
	}
	public void open(GameObject iResumeObject,ResponseType iReactionType,Vector3 iFrom,Vector3 iTo,float iTime,string iText)
	{
		textBox.draw(iText);
		base.open(iResumeObject,iReactionType,iFrom,iTo,iTime);
	}
}
