/*
 * Singly linked node with an integer position, two integer value fields and a next link.
 */
using UnityEngine;

public class FunNode {
    
	public int pos;
	public FunNode next;
	public int valStart;
	public int valLength;

	public FunNode () {
		// Starts at -1 and unlinked until assigned.
		pos = -1;
		next = null;
	}
}
