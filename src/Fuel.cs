/*
 * Spinning fuel pickup that turns 100 degrees per second times speed; a trigger hit from a
 * collider tagged PlayerCol refuels through GameController, plays the pickup sound and destroys
 * the pickup.
 */
using UnityEngine;

public class Fuel : MonoBehaviour
{
    GameController gameController;
    public float speed;
	void Start () 
    {
        gameController = GameController.Instance;
	}

    void Update()
    {
        transform.Rotate(Vector3.up, 100*Time.deltaTime*speed);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("PlayerCol"))
        {
            gameController.AddFuel();
            SFXScript.Instance.PlaySound(gameController.fuelSound);
            Destroy(gameObject);
        }
    }
}
