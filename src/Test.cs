/*
 * Runs a fixed sequence of ListEx enqueue and RemoveAt calls at start, then logs each remaining
 * entry by index.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        ListEx<string> listEx = new ListEx<string>();
        listEx.enqueue("aaa");
        listEx.enqueue("iii");
        listEx.enqueue("uuu");
        listEx.enqueue("eee");
        listEx.enqueue("ooo");

        listEx.RemoveAt(0);
        listEx.RemoveAt(0);
        listEx.RemoveAt(0);
        listEx.RemoveAt(0);
        listEx.enqueue("kakaka");
        listEx.RemoveAt(1);

        for (int i = 0, _cnt = listEx.Count; i < _cnt; i++)
        {
            Debug.Log(listEx[i]);
        }
    }
}
