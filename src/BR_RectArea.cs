/*
 * Offsets a local rectangle by the transform's world x and y, ignoring rotation and scale; for
 * example, Area (-1, -2, 2, 4) at position (10, 5) gives x from 9 to 11 and y from 3 to 7.
 */
using UnityEngine;

public class BR_RectArea : MonoBehaviour 
{

	public Rect Area;

	private Transform mTransform;

	public float getArea_yMin()
	{
		return this.Area.yMin + mTransform.position.y;
	}
	public float getArea_yMax()
	{
		return this.Area.yMax + mTransform.position.y;
	}
	public float getArea_xMin()
	{
		return this.Area.xMin + mTransform.position.x;
	}
	public float getArea_xMax()
	{
		return this.Area.xMax + mTransform.position.x;
	}
	public float getArea_Width()
	{
		return this.Area.width;
	}
	public float getArea_Height()
	{
		return this.Area.height;
	}

	void Awake()
	{
		mTransform = this.transform;
	}
}
