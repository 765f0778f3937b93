/*
 * Destroys its own GameObject, along with everything under it, when Removeself is called.
 */
using UnityEngine;
using UnityEngine.UI;
using ProjLoader;

public class RemoveSelf : MonoBehaviour
{
   
    public void Start()
    {
        
    }


    public void Removeself()
    {
        Destroy(this.gameObject);
    }
    void Update()
    {

    }
}
