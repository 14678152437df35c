/*
 * Pages a row of Transforms horizontally. Awake lays them out one screen width apart, and Next,
 * Previous and Scroll tween listRoot with iTween, tracking 1-based page numbers in mCurrentPage.
 * mScrolling blocks Next and Previous until iTween's oncomplete calls scrollEnd. Every page change
 * refreshes the arrows, so Prev is hidden on page 1 and Next on the last page.
 */
using UnityEngine;
using System.Collections;

public class ScrollList: MonoBehaviour
{
	public Transform[] scrollList;
	public GameObject listRoot;
	public SpriteRenderer arrow_Prev;
	public SpriteRenderer arrow_Next;
	
	private float		mScreenWidth;
	private int			mCurrentPage;
	private bool		mScrolling;

	public int GetCurrentPage()
	{
		return mCurrentPage;
	}	
	
	public int GetMaxPage()
	{
		return scrollList.Length;
	}
	
	public bool IsLastPage()
	{
		return (mCurrentPage >= scrollList.Length);
	}
	
	public void Previous()
	{
		if (mCurrentPage == 1)
		{
			return;
		}
		
		if (mScrolling)
		{
			return;
		}

		// Moves listRoot one screen width to the right, bringing the page to the left into view.
		Hashtable hash = new Hashtable();
		hash.Add("x", mScreenWidth);
		hash.Add("time", 0.5f);
		hash.Add("oncomplete", "scrollEnd");
		hash.Add("oncompletetarget", this.gameObject);

		iTween.MoveBy(listRoot, hash);
		mCurrentPage--;
		mScrolling = true;		
		
		arrowStatusUpdate();
	}
	
	public void Next()
	{
		if (mCurrentPage >= scrollList.Length)
		{
			return;
		}
		
		if (mScrolling)
		{
			return;
		}
		
		Hashtable hash = new Hashtable();
		hash.Add("x", -mScreenWidth);
		hash.Add("time", 0.5f);
		hash.Add("oncomplete", "scrollEnd");
		hash.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveBy(listRoot, hash);
		mCurrentPage++;
		mScrolling = true;		
		
		arrowStatusUpdate();
	}
	
	public void Scroll(int iPage)
	{	
		// Unlike Next and Previous, this ignores mScrolling. For example, page 3 with a width of
		// 640 tweens listRoot to the absolute x = -640 * 2 = -1280.
		iPage = Mathf.Clamp(iPage, 1, GetMaxPage());
		
		Hashtable hash = new Hashtable();
		hash.Add("x", -mScreenWidth * (iPage - 1));
		hash.Add("time", 0.5f);
		hash.Add("oncomplete", "scrollEnd");
		hash.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(listRoot, hash);
		mCurrentPage = iPage;
		mScrolling = true;
		
		arrowStatusUpdate();
	}

	private void scrollEnd()
	{
		mScrolling = false;
	}
	
	private void arrowStatusUpdate()
	{
		if (mCurrentPage <= 1)
		{
			// Each arrow object needs a Collider; otherwise GetComponent returns null and this
			// line throws.
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Prev.GetComponent<Collider>().enabled = false;
		}
		else
		{
			arrow_Prev.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Prev.GetComponent<Collider>().enabled = true;			
		}
		
		if (mCurrentPage >= scrollList.Length)
		{
			arrow_Next.GetComponent<SpriteRenderer>().enabled = false;
			arrow_Next.GetComponent<Collider>().enabled = false;			
		}
		else
		{
			arrow_Next.GetComponent<SpriteRenderer>().enabled = true;
			arrow_Next.GetComponent<Collider>().enabled = true;
		}
	}	
	
	private void Awake()
	{
		this.transform.position = Vector3.zero;
		
		mScrolling = false;
		mCurrentPage = 1;
		
		mScreenWidth = Screen.width;
		
		for (int i = 0; i < scrollList.Length; i++)
		{
			// Page i+1 sits at x = mScreenWidth * i, matching the offsets that Scroll moves to.
			scrollList[i].position = new Vector3(mScreenWidth * i, 0, 0);
		}
		
		arrowStatusUpdate();
	}	
}
