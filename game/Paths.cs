using UnityEngine;
using System;

/// <summary>
/// ExecuteInEditMode makes Start and Update run in the editor too, so nodes are rebuilt and drawn
/// while editing.
/// </summary>
[ExecuteInEditMode]
public class Paths : MonoBehaviour 
{
	public Transform[] nodes;

    //convert nodes structure (tranform list) to array structured node
	void Start () 
	{
       
		//get total transforms from children
		Transform[] ts = GetComponentsInChildren<Transform>();
		
		//create node array
		this.nodes = new Transform[ts.Length-1];
		
		//populate our elemetns
		for ( int i = 0; i < nodes.Length; i ++ )
		{
			nodes[i] = ts[i+1];
		}
	}
    //renders the path for visuals

	void Update ()
	{
		for ( int i = 0; i < nodes.Length; i ++ )
		{
			// Subtracting Vector3.down raises each line by one unit, and the modulo closes the
			// loop back to node 0.
			Debug.DrawLine (nodes[i].position - Vector3.down, nodes[(i+1)%nodes.Length].position - Vector3.down, new Color(1,1,1,0.2f) );
		}
	}
	
    //returns the file name without its extension
	public static string GetFileNameWithoutExtension(string filePath)   
	{
		// Only backslash separators are handled, and everything after the first dot is dropped, so
		// "a\\b.c.d" gives "b".
		string subString = filePath;
		int position=subString.LastIndexOf("\\");
		subString=subString.Substring(position+1);   
		subString=subString.Split(new char[] {'.'})[0]; 
		return subString;
	}
	
}
