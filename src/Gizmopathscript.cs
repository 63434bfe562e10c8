/*
 * Draws a Scene-view path through this object's direct children in hierarchy order. Each child
 * after the first gets a line from the previous child and a 0.3-radius wire sphere in raycolor.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gizmopathscript : MonoBehaviour
{
    private Transform pathRoot;
    public Color raycolor = Color.blue;
    public List<Transform> path_objs = new List<Transform>();
    private void OnDrawGizmos()
    {
     
        Gizmos.color = raycolor;
        pathRoot = GetComponentInChildren<Transform>();
        // path_objs is rebuilt on every gizmo draw, so it always matches the current children.
        path_objs.Clear();

        // Iterating a Transform yields only direct children, so deeper descendants are not on the
        // path.
        foreach (Transform path_obj in pathRoot)
        {
            if(path_obj != transform){
                path_objs.Add(path_obj);
            }
        }   

        for(int i = 0; i<path_objs.Count;i++)
        {
            Vector3 position = path_objs[i].position;
            if(i > 0)
            {
                Vector3 previous = path_objs[i-1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position,0.3f);
                
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
