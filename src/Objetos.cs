/*
 * Moves toward target at Speed units per second and calls CallGameOver on arrival, which exact ==
 * catches because MoveTowards returns the target itself once within one step; a click scores and
 * destroys.
 */
using UnityEngine;

public class Objetos : MonoBehaviour
{
    public Transform target;
    public float Speed;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, Speed * Time.deltaTime);
        if (transform.position == target.position && !GameManager.instance.isGameOver)
        {
            GameManager.instance.CallGameOver();
        }
    }

    void OnMouseDown()
    {
        GameManager.instance.AddPontos();
        Destroy(gameObject);
    }
}
