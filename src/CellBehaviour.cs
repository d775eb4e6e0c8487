/*
 * Per-cell state for a board square: an id, a taken flag and a color code (1 or 2). It can spawn a
 * white or black disk prefab as a child and clear all of its children. Eventhandler reads the id
 * when the cell is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CellBehaviour : MonoBehaviour
{
    /// <summary>
    /// Index that Eventhandler passes to BoardInitialisation.makeAMove when this cell is clicked.
    /// </summary>
    public int id;
    public bool taken;
    public int color; // 1 is white, 2 is black
    public GameObject blackDisk; // default = 2
    public GameObject whiteDisk; //default = 1

    // Start is called before the first frame update
    void Start()
        {

         }
    void Update()
    {
        
    }
    public int getId()
        {
            return id;
        }
    public void setId(int id)
        {
            this.id = id;
        }

        public bool getTaken()
        {
            return taken;
        }
        public void setTaken(bool taken)
        {
            this.taken = taken;
        }

        public int getColor()
        {
            return color;
        }
        public void setColor(int color)
        {
            this.color = color;
        }
        public void selfDestroy()
        {
            Debug.Log("clciked");
        }
    /// <summary>
    /// Maps a 0–63 index to row = position / 8 and column = position % 8. For example, 19 gives row
    /// 2 and column 3, so the disk is placed at (2, 0.2, 3). This four-argument Instantiate treats
    /// the position as world space while parenting the disk to this cell. Any color other than 1 or
    /// 2 spawns nothing.
    /// </summary>
    public void spawnADisk(int color, int position)
    {

        if (color == 1)//white
        {

            int row = position / 8;
            int column = position % 8;
            float height = 0.2f;
      
            Vector3 disc_position = new Vector3(row, height, column);
            Instantiate(this.whiteDisk, disc_position, Quaternion.identity, this.transform);
        }else if (color == 2)//black
        {
            int row = position / 8;
            int column = position % 8;
            float height = 0.2f;
         
            Vector3 disc_position = new Vector3(row, height, column);
            Instantiate(this.blackDisk, disc_position, Quaternion.identity, this.transform);
        }
        
    }
    /// <summary>
    /// Removes every child, disks included, at once rather than at frame end. Any exception is
    /// logged, not rethrown.
    /// </summary>
    public void destroyChilds()
    {
        try { 
        // From the last child down, since each DestroyImmediate shifts the children after it.
        for (int i = this.transform.childCount - 1; i >= 0; i--)
            {
                GameObject.DestroyImmediate(this.transform.GetChild(i).gameObject);
            }
        }catch(System.Exception e)
        {
            Debug.Log(e);
        }
    }

}
