using UnityEngine;

[System.Serializable]
public class Special : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {

        // Objects tagged exactly "Magia" are destroyed when they touch this object.
        if (collision.gameObject.tag == "Magia")
        {
            Debug.Log("afas");
            Destroy(collision.gameObject);
        }
    }

    public virtual void Main()

    {
    }
}
