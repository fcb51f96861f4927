/*
 * Holds completed puzzle names, in a list that starts empty.
 */
using System.Collections.Generic;

public class DrawnBelowData
{
	public List<string> completedPuzzles = new List<string>();
}
