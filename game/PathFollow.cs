using UnityEngine;

/// <summary>
/// Tracks which segment of a Paths loop this object is on by projecting its position onto the
/// current segment each frame.
/// </summary>
public class PathFollow : MonoBehaviour
{
	public Paths path;	
	public Transform startPathNode;	
	public Transform nextNodeMarker;
	public int currentNode;


	/// <summary>
	/// If startPathNode is not found in the path, currentNode keeps its serialized value.
	/// </summary>
	void Start ()
	{
		//find start node within path structure
		for ( int i = 0; i < path.nodes.Length; i ++ )
		{
			if ( startPathNode == path.nodes[i] )
			{
				currentNode = i;
				break;
			}
		}
		
		if ( !nextNodeMarker )
		{
			// A bare GameObject is created so the marker can always be moved, even when none is
			// assigned.
			nextNodeMarker = new GameObject().transform;
		}

	}
	
	/// <summary>
	/// Projects this object onto segment nodeIndex to nodeIndex+1; dot is the distance along it,
	/// from 0 at nodeA to distance at nodeB.
	/// </summary>
	void Test ( int nodeIndex, out float distance, out float dot, bool primary )
	{
		//wrap node indicies
		if ( nodeIndex >= path.nodes.Length )
			nodeIndex = 0;
			
		if ( nodeIndex < 0 )
			nodeIndex = path.nodes.Length - 1;
		
		Transform nodeA = path.nodes[nodeIndex];
		Transform nodeB = path.nodes[(nodeIndex + 1) % path.nodes.Length];
		
		//work out distance between nodes
		Vector3 fromAtoB = nodeB.position - nodeA.position;
		distance = fromAtoB.magnitude;
		
		//normalize
		Vector3 fromAtoBn = fromAtoB / distance;
		
		//work out where we are, compare to these nodes
		dot = Vector3.Dot( fromAtoBn, transform.position - nodeA.position );
		
		if ( primary )
		{
			Debug.DrawLine( nodeA.position, nodeB.position, Color.yellow );
			Debug.DrawLine( nodeA.position + (fromAtoBn * dot), transform.position, Color.red );
		}
		else
		{
			Debug.DrawLine( nodeA.position, nodeB.position, Color.grey );
			Debug.DrawLine( nodeA.position + (fromAtoBn * dot), transform.position, Color.grey );
		}
	}
	
	//determine where we are on path, advancing/declining nodes as needed
	void Update ()
	{
		float distanceA;
		float dotB;
		
		Test( currentNode, out distanceA, out dotB, true );
		
		//if we are greatert than distance then we should test the next node, which could be 0 (looped) or -1 (non-looped)
		if ( dotB > distanceA )
		{
			Test( currentNode + 1, out distanceA, out dotB, false );
			
			//if our dot product forwards is greater than 0 then we are still advancing
			if ( dotB >= 0 )
			{
				//we are advancing the path
				currentNode++;
				
				if ( currentNode >= path.nodes.Length )
					currentNode = 0;

				nextNodeMarker.position = path.nodes[currentNode].position;
			}
			else
			{
				//we are in the middle of two nodes
				int nextNode = currentNode + 1;
				
				if ( nextNode >= path.nodes.Length )
					nextNode = 0;

				nextNodeMarker.position = (path.nodes[currentNode].position + path.nodes[nextNode].position) / 2;
			}		
		}
		else if ( dotB < 0 )
		{
			Test( currentNode - 1, out distanceA, out dotB, false );
			
			if ( dotB <= distanceA )
			{				
				//we ar declining a path
				currentNode--;
				
				if ( currentNode < 0 )
					currentNode = path.nodes.Length - 1;

				nextNodeMarker.position = path.nodes[currentNode].position;
			}
			else
			{
				//in the middle of two nodes
				int prevNode = currentNode - 1;
				
				if ( prevNode < 0 )
					prevNode = path.nodes.Length - 1;

				nextNodeMarker.position = (path.nodes[currentNode].position + path.nodes[prevNode].position) / 2;
			}
		}
		else
		{
			// Within the segment, the marker stays on the current node.
			nextNodeMarker.position = path.nodes[currentNode].position;
		}

	}
}
