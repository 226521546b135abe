/*
 * Makes a germ wander inside a rectangle and wears it down when fire reaches it. The bounds come
 * from the local positions of four marker objects. Each frame the germ moves by a step (x, y) that
 * is re-rolled when it crosses a bound or after a second. Fire hits shrink the first child's x
 * scale, and a worn-out germ leaves the MiniGame's list; removing the last one ends the game.
 */
using UnityEngine;

public class Germ : MonoBehaviour
{
    private float xMax;
    private float yMax;
    private float xMin;
    private float yMin;
    private float x;
    private float y;
    private float tiempo;
    private float angulo;
    public float velocidadMax = 0.05f;
    private MiniGame objScript;


    // Use this for initialization
    void Start()
    {
        objScript = FindObjectOfType(typeof(MiniGame)) as MiniGame;
        // Bounds are read only when all four markers exist; otherwise all four stay at 0.
        if (GameObject.Find("xMax") != null && GameObject.Find("yMax") != null && GameObject.Find("xMin") != null && GameObject.Find("yMin") != null)
        {
            xMax = GameObject.Find("xMax").transform.localPosition.x;
            yMax = GameObject.Find("yMax").transform.localPosition.y;
            xMin = GameObject.Find("xMin").transform.localPosition.x;
            yMin = GameObject.Find("yMin").transform.localPosition.y;
        }
        x = Random.Range(-velocidadMax, velocidadMax);
        y = Random.Range(-velocidadMax, velocidadMax);
        angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Fire")
        {
            GameObject FireParticle = (GameObject)Instantiate(objScript.glassEffect, gameObject.transform.localPosition, Quaternion.identity);
            Destroy(FireParticle, 0.7f);
            GameObject.Destroy(other.gameObject);
            gameObject.transform.GetChild(0).gameObject.transform.localScale = new Vector3(gameObject.transform.GetChild(0).gameObject.transform.localScale.x - 0.1f, 
                                                                                           gameObject.transform.GetChild(0).gameObject.transform.localScale.y, 
                                                                                           gameObject.transform.GetChild(0).gameObject.transform.localScale.z);
           GetComponent<AudioSource>().Play();
        }
        // This runs on every trigger entry, not only Fire hits. Starting from a scale of 1, about
        // nine hits bring x down to 0.1. At that point the collider and renderer are switched off
        // and the third child's renderer is shown.
        if (gameObject.transform.GetChild(0).gameObject.transform.localScale.x <= 0.1)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
            gameObject.transform.GetChild(2).gameObject.GetComponent<Renderer>().enabled = true;
            // The germ is removed before the count check, so the last germ's removal triggers
            // gameComplete. The component is disabled so Update stops moving it during the
            // one-second delay before destruction.
            objScript.currentGerms.Remove(gameObject);
            GameObject.Destroy(gameObject, 1f);
            gameObject.GetComponent<Germ>().enabled = false;

            if (objScript.currentGerms.Count == 0)
            {
                objScript.gameComplete(1);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        tiempo += Time.deltaTime;
        // Crossing a bound re-rolls only that axis, with a sign pointing back inside. For example,
        // past xMax, x becomes a value in [-velocidadMax, 0].
        if (this.transform.localPosition.x > xMax)
        {
            x = Random.Range(-velocidadMax, -0);
            angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
            tiempo = 0;
        }

        if (this.transform.localPosition.x < xMin)
        {
            x = Random.Range(0, velocidadMax);
            angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
            tiempo = 0;
        }

        if (this.transform.localPosition.y > yMax)
        {
            y = Random.Range(-velocidadMax, -0);
            angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
            tiempo = 0;
        }
        if (this.transform.localPosition.y < yMin)
        {
            y = Random.Range(0, velocidadMax);
            angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
            tiempo = 0;
        }
        // Without any crossing, the direction is re-rolled roughly once per second.
        if (tiempo > 1)
        {
            x = Random.Range(-velocidadMax, velocidadMax);
            y = Random.Range(-velocidadMax, velocidadMax);
            angulo = Mathf.Atan2(x, y) * 180 / Mathf.PI + 90;
            tiempo = 0;
        }
        // The step is added each frame without deltaTime scaling, so the distance covered per
        // second follows the frame rate.
        this.transform.localPosition = new Vector3(this.transform.localPosition.x + x, this.transform.localPosition.y + y,
                                                       this.transform.localPosition.z);
    }
}
