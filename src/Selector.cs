/*
 * Holds the list of ball skins, shows one at a time, and tracks two indexes: currentSelection for
 * the skin on display and setObject for the skin last applied. Lock state lives in PlayerPrefs
 * under SelectionObject plus the index, with index 0 always unlocked; unlocking writes 1 there.
 * SetSelection hands the shown skin to Utility, which keeps its own copy across scene loads.
 */
using UnityEngine;

public class Selector : MonoBehaviour
{
    public static Selector instance = null;

    public int selectionId;

    public int currentSelection = 0;

    [System.Serializable]
    public struct SelectionObject
    {
        public GameObject gameObject;
        public string name;
        [HideInInspector]
        public bool locked;
        public int creditCost;
    }

    [SerializeField]
    public SelectionObject[] objects;

    public int setObject = 0;

    void Awake()
    {
        instance = this;
    }

	void Start ()
    {
	    for(int i = 0; i < objects.Length; i++)
        {
            // Every skin is hidden and centred first, so SelectObject(0) below leaves exactly one
            // visible.
            objects[i].gameObject.SetActive(false);
            objects[i].gameObject.transform.localPosition = Vector3.zero;
            if(i != 0)
            {
                if(PlayerPrefs.GetInt("SelectionObject" + i) == 0)
                {
                    objects[i].locked = true;
                }
                else
                {
                    objects[i].locked = false;
                }
            }
            else
            {
                objects[i].locked = false;
            }
        }
        SelectObject(0);
        currentSelection = 0;

        // Applies skin 0 only when no skin has been chosen yet, so a choice made on an earlier
        // visit is kept.
        if(Utility.instance.selectedObject == null)
        {
            SetSelection();
        }
	}

    void Update()
    {
    }

    public void SelectObject(int i)
    {
        objects[currentSelection].gameObject.SetActive(false);
        currentSelection = i;
        objects[currentSelection].gameObject.SetActive(true);
    }
    public bool IsCurrentSelectionLocked()
    {
        return objects[currentSelection].locked;
    }
    public int CurrentSelectionCost()
    {
        return objects[currentSelection].creditCost;
    }
    public string CurrentSelectionName()
    {
        return objects[currentSelection].name;
    }
    public void CurrentSelectionUnlock()
    {
        objects[currentSelection].locked = false;
        PlayerPrefs.SetInt("SelectionObject" + currentSelection,1);
    }

    public void Switch(int i)
    {
        // Wraps at both ends: with 4 skins, stepping +1 from 3 gives 0 and stepping -1 from 0
        // gives 3.
        int t = currentSelection + i;
        if(t >= objects.Length)
        {
            t = 0;
        }
        else if(t < 0)
        {
            t = objects.Length -1;
        }
        SelectObject(t);
    }

    public void SetSelection()
    {
        Utility.instance.SetSelection(objects[currentSelection].gameObject);
        setObject = currentSelection;
        
    }
}
