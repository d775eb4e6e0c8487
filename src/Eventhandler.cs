/*
 * Turns a pointer click on a board cell into a move. When the hit object is tagged CellTag, its
 * cell id and its parent object go to the parent's BoardInitialisation.makeAMove.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Eventhandler : MonoBehaviour, IPointerClickHandler
{
   

    
   
    public void OnPointerClick(PointerEventData eventData)
        {
        if (eventData.pointerCurrentRaycast.gameObject.GetComponent<CellBehaviour>().tag.Equals("CellTag"))
        {
            // The board is taken to be the cell's direct parent.
            eventData.pointerCurrentRaycast.gameObject.transform.parent.GetComponent<BoardInitialisation>().makeAMove(eventData.pointerCurrentRaycast.gameObject
                .GetComponent<CellBehaviour>().getId(), eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject);
        }
        }

   
}
