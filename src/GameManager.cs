/*
 * Runs one round of play. Update counts down a spawn timer and creates a random prefab at a random
 * point with a random speed, aimed at the player. The spawn interval shortens as the score rises.
 * AddPontos raises the score and plays feedback, including voice clips at set milestones.
 * CallGameOver stops spawning, then two seconds later saves the score and best score and loads the
 * start scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The first GameManager to run Awake claims this, and later ones leave it unchanged.
    /// </summary>
    public static GameManager instance;
    public GameObject[] Prefabs;
    /// <summary>
    /// The first spawn comes two seconds after start, and after that GetTimer sets the interval.
    /// </summary>
    private float InstantiationTimer = 2f;
    public Vector3[] Points;
    public GameObject player;
    public float[] Velocitys;
    public Text pontuacao;
    private int pontos;

    public bool isGameOver;
    public Animator anim;
    public Image imageGameOver;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void Toque() { }

    public void AddPontos()
    {
        pontos++;
        pontuacao.text = "" + pontos;
        anim.Play("Defender");
        SoundManager.instance.PlaySounds(SoundManager.instance.defesa);
        TocaVoz();
    }

    private void TocaVoz()
    {
        // The score only ever rises by one per call, so each exact milestone fires its voice clip
        // once, using indexes 0 to 7.
        if (pontos == 10)
        {
            SoundManager.instance.PlaySoundsVoz(0);
        }
        else if (pontos == 20)
        {

            SoundManager.instance.PlaySoundsVoz(1);
        }
        else if (pontos == 40)
        {
            SoundManager.instance.PlaySoundsVoz(2);
        }
        else if (pontos == 60)
        {
            SoundManager.instance.PlaySoundsVoz(3);
        }
        else if (pontos == 80)
        {
            SoundManager.instance.PlaySoundsVoz(4);
        }
        else if (pontos == 100)
        {
            SoundManager.instance.PlaySoundsVoz(5);
        }
        else if (pontos == 120)
        {
            SoundManager.instance.PlaySoundsVoz(6);
        }
        else if (pontos == 140)
        {
            SoundManager.instance.PlaySoundsVoz(7);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        SoundManager.instance.PlayTheme(1);
        imageGameOver.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isGameOver)
        {
            InstantiationTimer -= Time.deltaTime;

            // The timer resets to a full interval rather than carrying the overshoot, so each
            // frame creates at most one object.
            if (InstantiationTimer <= 0)
            {
                CriarGameObject();
                InstantiationTimer = GetTimer();
            }
        }
    }

    private float GetTimer()
    {
        // At 25 points this falls through to the third branch and returns 1.5 seconds.
        if (pontos < 10)
        {
            return 2f;
        }
        else if (pontos < 20)
        {
            return 1.8f;
        }
        else if (pontos < 40)
        {
            return 1.5f;
        }
        else if (pontos < 80)
        {
            return 1.3f;
        }
        else
        {
            return 1f;
        }
    }

    public void CallGameOver()
    {

        SoundManager.instance.theme.Stop();
        SoundManager.instance.PlaySounds(SoundManager.instance.loser);
        // Setting this flag makes Update stop spawning. Invoke finds the method by its string
        // name, so renaming the method breaks the call.
        isGameOver = true;

        imageGameOver.enabled = true;

        Invoke("ChamarTelaInicioSalvarPontos", 2f);
    }

    private void ChamarTelaInicioSalvarPontos()
    {
        // The score is always written, but best changes only when beaten: with best 30 and 25
        // points, best stays 30.
        PlayerPrefs.SetInt("score", pontos);
        int auxPointsBest = PlayerPrefs.GetInt("best", 0);

        if (pontos > auxPointsBest)
        {
            PlayerPrefs.SetInt("best", pontos);
        }

        SceneManager.LoadScene("Inicio");
    }

    private void CriarGameObject()
    {
        GameObject prefab = Prefabs[Random.Range(0, Prefabs.Length)];
        Vector3 position = Points[Random.Range(0, Points.Length)];
        float speed = Velocitys[Random.Range(0, Velocitys.Length)];
        // The prefab's component gets its target and speed before Instantiate clones that prefab.
        Objetos objetos = (Objetos)prefab.GetComponent(typeof(Objetos));
        objetos.target = player.transform;
        objetos.Speed = speed;

        Instantiate(prefab, position, Quaternion.identity);
    }

}
