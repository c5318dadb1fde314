/*
 * Keeps the list of selectable areas, each with sub-areas and bones (ossos), and chooses which one
 * the 3D view focuses next. It drives the scene through broadcast messages (Origin, Focus,
 * SetFixe, AdjustPosition, ApplyAlpha, RemoveAlpha) and orthographic zoom. Reset must run first to
 * load the list from AreaImport. SelectObject and RemoveQuestions then shrink the list as items
 * are picked or already answered.
 */
using UnityEngine;
using System.Collections.Generic;

public class Object3DController : Singleton<Object3DController>
{
    private List<ProjectObject> areas;

    void Update()
    {
        
    }
    
    /// <summary>
    /// Three cases: a null parent picks a top-level area; a parent with sub-areas picks and removes
    /// one of them; otherwise a bone of parentParent is picked and removed. In every branch an
    /// objNumber past the end of the chosen list falls back to index 0.
    /// </summary>
    public ProjectObject SelectObject(ProjectObject parent, int objNumber, ProjectObject parentParent){
		Debug.Log("SELECT OBJECT");
		ProjectObject selObj = null;
		// Every object under "3DView" returns to its original look before the new one is focused.
		GameObject.Find("3DView").BroadcastMessage("Origin");
		ProjectObject selObjParent;


        if (parent == null)
        {
            areas[0].object3d.transform.parent.BroadcastMessage("RemoveAlpha");
            selObj = areas[(areas.Count > objNumber) ? objNumber : 0];
            selObj.object3d.BroadcastMessage("Focus", Color.green);
            selObj.object3d.transform.root.BroadcastMessage("SetFixe", selObj.object3d.transform);

            selObj.object3d.transform.root.BroadcastMessage("AdjustPosition", Vector3.zero);

			Debug.Log("Fixe zoomout: "+selObj.fixe.name);
			Debug.Log(selObj.fixe.position);
            ZoomOut(selObj);
            selObjParent = selObj;
            // The top-level area is removed only when it has neither sub-areas nor bones, so its
            // children stay reachable by passing it back as parent.
            if (areas[(areas.Count > objNumber) ? objNumber : 0].subAreas.Count == 0)
            {
                if (areas[(areas.Count > objNumber) ? objNumber : 0].ossos.Count == 0)
                {
                    areas.RemoveAt((areas.Count > objNumber) ? objNumber : 0);
                }
            }
        }
        else if(SubAreasCount(parent) > 0){
            ZoomIn(parent);
            areas[0].object3d.transform.parent.BroadcastMessage("RemoveAlpha");
            selObj = parent.subAreas[(parent.subAreas.Count > objNumber) ? objNumber : 0];
            selObj.object3d.BroadcastMessage("Focus", Color.green);
            selObj.object3d.transform.root.BroadcastMessage("SetFixe", parent.object3d.transform);
            
            selObj.object3d.transform.root.BroadcastMessage("AdjustPosition", Vector3.zero);
            parent.subAreas.RemoveAt((parent.subAreas.Count > objNumber) ? objNumber : 0);
            selObjParent = parent;
			Debug.Log(parent.fixe.position);
		}
        else{
        	ZoomIn(parentParent);
			// Every error in the bone branch is caught, for example a null parentParent or an
			// empty bone list.
			try{
				ShowBones(parentParent);
				areas[0].object3d.transform.parent.BroadcastMessage("ApplyAlpha");
				selObj = parentParent.ossos[(parentParent.ossos.Count > objNumber) ? objNumber : 0];
				selObj.object3d.SendMessage("Focus", Color.blue);
				selObj.object3d.transform.root.BroadcastMessage("SetFixe", parentParent.object3d.transform);
				selObj.object3d.transform.root.BroadcastMessage("AdjustPosition", parentParent.fixe.position);
				parentParent.ossos.RemoveAt((parentParent.ossos.Count > objNumber) ? objNumber : 0);
				selObjParent = parentParent;
				Debug.Log("*");
				Debug.Log(parentParent.fixe.position);
			}catch(System.Exception){
				Debug.Log("!!!!!!!!!!!!!!!!ERRO GROTESCO");
				// Recovery scans the top-level areas through recursive calls, each with the same
				// focus and removal side effects. A chosen area with sub-areas yields its first
				// unchosen sub-area, or else the first unchosen bone of the current pick. The scan
				// stops at the first unchosen top-level area.
				int sum = AreasCount();
				ProjectObject p = null;
				for(objNumber = 0;objNumber<sum;objNumber++){
					p = SelectObject(null,objNumber,null);
					if(p.choosed && p.subAreas.Count > 0){
						int sum2 = p.subAreas.Count;
						for(int j = 0;j<sum2;j++){
							ProjectObject p2 = SelectObject(p,j,null);
							if(!p2.choosed){
								p = p2;
								break;
							}
						}
						sum2 = p.ossos.Count;
						for(int u = 0;u<sum2;u++){
							ProjectObject p2 = SelectObject(p,u,p);
							if(!p2.choosed){
								p = p2;
								break;
							}
						}
					}else if(!p.choosed){
						break;
					}
				}
				// Returns null when the scan ends on nothing or on an already chosen object.
				return (p == null || p.choosed)?null:p;
			}

        }

        // Player's selectedObject becomes the focused object's GameObject.
        Player.Instance.selectedObject = selObj.object3d;

        // A parent with no sub-areas and no bones left is dropped from areas; List.Remove does
        // nothing if the parent is not a top-level entry.
        if(SubAreasCount(selObjParent) == 0 && OssosCount(selObjParent) == 0){
			Debug.Log(selObjParent.name);
			//remove after shows the bone the parentArea 
            RemoveArea(selObjParent);
        }
        
        return selObj;
    }
    
    public void Deselect(Object3D object3d){
        object3d.object3d.BroadcastMessage("Origin");
    }
    
	/// <summary>
	/// Areas the count.
	/// </summary>
	/// <returns>The count.</returns>
    public int AreasCount(){
        return areas.Count;
    }
    
	/// <summary>
	/// Subs the areas count.
	/// </summary>
	/// <returns>The areas count.</returns>
	/// <param name="obj">Object.</param>
    public int SubAreasCount(ProjectObject obj){
		return obj.subAreas.Count;
    }
    
	/// <summary>
	/// Ossoses the count.
	/// </summary>
	/// <returns>The count.</returns>
	/// <param name="obj">Object.</param>
    public int OssosCount(ProjectObject obj){
        return obj.ossos.Count;
    }
    
	/// <summary>
	/// Zooms the in.
	/// </summary>
	/// <param name="area">Area.</param>
    void ZoomIn(ProjectObject area)
    {
        // The area argument is unused: zooming in sets orthographic size 2, against 3.6 for
        // ZoomOut and Reset, and aims the camera at the origin.
        Camera.main.orthographicSize = 2.0f;
        Camera.main.transform.LookAt(Vector3.zero);
		Debug.Log("look zoomIn");
    }
    
	/// <summary>
	/// Zooms the out.
	/// </summary>
	/// <param name="area">Area.</param>
    void ZoomOut(ProjectObject area)
    {  
        Camera.main.orthographicSize = 3.6f;
        Camera.main.transform.LookAt(Vector3.zero);
		Debug.Log("look zoomOut");
    }
    
	/// <summary>
	/// Shows the bones.
	/// </summary>
	/// <param name="area">Area.</param>
    void ShowBones(ProjectObject area)
    {
		// Fades everything under the root of the first area's first bone and zeroes that root's
		// rotation. It then unfades the given area's bone group and moves it to area.fixe. Both
		// areas[0] and area need at least one bone.
		areas[0].ossos[0].object3d.transform.root.BroadcastMessage("ApplyAlpha");
		areas[0].ossos[0].object3d.transform.root.eulerAngles = Vector3.zero;

		area.ossos[0].object3d.transform.parent.BroadcastMessage("RemoveAlpha");
		area.object3d.transform.root.BroadcastMessage("AdjustPosition", area.fixe.position);
		Debug.Log("look showBones");
	}
	
	/// <summary>
	/// Reset this instance.
	/// </summary>
    public void Reset()
    {
        // Reloads a fresh list from AreaImport and resets alpha, positions and camera zoom.
        areas = Singleton<AreaImport>.Instance.LoadAreas();
        areas[0].object3d.transform.parent.BroadcastMessage("RemoveAlpha");
		areas[0].object3d.transform.root.BroadcastMessage("resetPosition");
        Camera.main.orthographicSize = 3.6f;
        Camera.main.transform.LookAt(Vector3.zero);
		Debug.Log("look reset");
    }
    
	/// <summary>
	/// Removes the area.
	/// </summary>
	/// <param name="obj">Object.</param>
     public void RemoveArea(ProjectObject obj){
        areas.Remove(obj);
    }
     
	/// <summary>
	/// Removes the questions.
	/// </summary>
	/// <param name="answers">Answers.</param>
     public void RemoveQuestions(string[] answers)
     {
         // Answers are id strings, parsed with int.Parse, which throws on non-numeric text.
         // Matching areas, bones and sub-areas are marked choosed and added to Question's
         // choosedObjects.
         List<int> answersInt = new List<int>();
         foreach (string answer in answers)
         {
             answersInt.Add(int.Parse(answer));
         }
         for (int i = 0; i < areas.Count; i++)
         {
             if(answersInt.Contains(areas[i].id))
             {
                 areas[i].choosed = true;
                 Singleton<Question>.Instance.choosedObjects.Add(areas[i]);
             }
             for (int y = 0; y < areas[i].ossos.Count; y++)
             {
                 if (answersInt.Contains(areas[i].ossos[y].id))
                 {
                     areas[i].ossos[y].choosed = true;
                     Singleton<Question>.Instance.choosedObjects.Add(areas[i].ossos[y]);
                     areas[i].ossos.RemoveAt(y);
                     // Stepping the index back after RemoveAt keeps the shifted item from being
                     // skipped: with ossos [A,B] and A answered, B moves to slot 0 and y goes -1,
                     // then 0.
                     y--;
                 }
             }
             for (int j = 0; j < areas[i].subAreas.Count; j++)
             {
                 if (answersInt.Contains(areas[i].subAreas[j].id))
                 {
                     areas[i].subAreas[j].choosed = true;
                     Singleton<Question>.Instance.choosedObjects.Add(areas[i].subAreas[j]);
                     areas[i].subAreas.RemoveAt(j);
                     j--;
                 }
             }
             // A chosen area is removed only once its bones and sub-areas are all gone; otherwise
             // it stays for its remaining children.
             if (areas[i].choosed && areas[i].ossos.Count == 0 && areas[i].subAreas.Count == 0)
             {
                 areas.RemoveAt(i);
                 i--;
             }
         }
        
     }
}
