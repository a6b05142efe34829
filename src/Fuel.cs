using UnityEngine;

public class Fuel : MonoBehaviour
{
    GameController gs;
    public float speed;
	void Start () 
    {
        gs = GameController.Instance;
	}

    void Update()
    {
        transform.Rotate(Vector3.up, 100*Time.deltaTime*speed);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("PlayerCol"))
        {
            gs.AddFuel();
            SFXScript.Instance.PlaySound(gs.fuelSound);
            Destroy(gameObject);
        }
    }
}
