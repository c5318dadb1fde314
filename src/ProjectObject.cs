/*
 * Extends Object3D with progress fields and child lists. The constructor replaces null lists with
 * empty ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectObject : Object3D
{
	public bool choosed;
	public Answered answered;
	public Transform fixe;
	public List<ProjectObject> subAreas;
	public List<ProjectObject> ossos;
	public bool isFilled;
	public int id;
	
	private int _filled;
	
	public ProjectObject (string name, string reference3d, List<ProjectObject> subAreas, List<ProjectObject> ossos, int id) {
		this.name = name;
		this.reference3d = reference3d;
		this.subAreas = subAreas ?? new List<ProjectObject>();
		this.ossos = ossos ?? new List<ProjectObject>();
		this.id = id;
	}

	public int filled {
		get { return _filled; }
		// With 4 sub-areas, filled = 3 leaves isFilled false and filled = 4 sets it true; isFilled
		// changes only here.
		set { _filled = value ; isFilled = _filled == subAreas.Count;}
	}
}
