/*
 * Search-tree node tying a board GameObject to a parent, child list, integer score and an
 * alpha–beta window. Children are walked one at a time through a counter: returnNextChild reads
 * the child at counter and incCounter advances it. destroyBoard removes the attached board object.
 */
using System.Collections.Generic;
using UnityEngine;

public class Node
{
  public Node parent;
   public List<Node> children;
    public int counter;
    public GameObject board;
    public int value;
    public double alpha = double.NegativeInfinity;
    public double beta = double.PositiveInfinity;
    public Node(GameObject board)
    {
        // Every new node starts with value -20000, counter 0 and the full window from negative to
        // positive infinity.
        value = -20000;
        children = new List<Node>();
        this.counter = 0;
        this.parent = null;
        this.board = board;
    }
    public Node(Node parent, GameObject board)
    {
        value = -20000;
        this.board = board;
        this.children = new List<Node>();
        this.counter = 0;
        this.parent = parent;
    }
    public void addChild(Node node)
    {
        this.children.Add(node);

    }
    public List<Node> getChildren()
    {
        return children;
    }
    /// <summary>
    /// Returns null once counter passes the last child. With 3 children, counter 3 hits the caught
    /// out-of-range exception and yields null.
    /// </summary>
    public Node returnNextChild()
    {
        try { 
        return children[counter];
        }catch(System.Exception e)
        {
            return null;
        }
    }

    public void incCounter()
    {
        this.counter = this.counter + 1;
    }
    public void setCounter(int number)
    {
        this.counter = number;
    }
    public int getCounter()
    {
        return counter;
    }
    public GameObject getBoard()
    {
        return board;
    }
    public Node getParent()
    {
        return parent;
    }
    /// <summary>
    /// The board field still refers to the destroyed object afterwards.
    /// </summary>
    public void destroyBoard()
    {
        GameObject.DestroyImmediate(board);
    }
    /// <summary>
    /// Same effect as setValue.
    /// </summary>
    public void changeValue(int value)
    {
        this.value = value;
    }
    public int getValue()
    {
        return value;
    }
    public void setValue(int value)
    {
        this.value = value;
    }
    public void setAlpha(double alpha)
    {
        this.alpha = alpha;
    }
    public void setBeta(double beta)
    {
        this.beta = beta;
    }
    public double getAlpha()
    {
        return this.alpha;
    }
    public double getBeta()
    {
        return this.beta;
    }
    /// <summary>
    /// Adds to the current score. From the initial -20000, adding 5 gives -19995.
    /// </summary>
    public void addToValue(int value2)
    {
        this.value = this.value + value2;
    }

}
