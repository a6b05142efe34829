/*
 * Floating text that drifts by a random offset each frame and fades out linearly over fadeTime,
 * destroying itself at zero alpha.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour
{
    public float fadeTime = 1f;
    
    private float startTime;
    private Vector3 moveDirection;
    private UILabel label;
    
	void Start ()
    {
        label = GetComponent<UILabel>();
        startTime = Time.time;
        moveDirection = new Vector3(Random.Range(-0.5f, 0.5f) * Time.deltaTime, Random.Range(0.1f, 0.4f) * Time.deltaTime, 0);
    }
	
	void Update ()
    {
        transform.Translate(moveDirection);
        // With fadeTime 1, alpha is 0.5 after half a second.
        float alpha = 1 - (Time.time - startTime)/fadeTime;
        
        label.alpha = alpha;
        if (alpha <= 0f)
        {
            Destroy(gameObject);
        }
    }
}
