/*
 * Spawns four copies of the enemy prefab when the scene starts and keeps them in a list. The first
 * copy keeps the prefab's position; each later copy sits two units to the right of the one before
 * it. A static field points to the running instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is null until this component's Start has run.
    /// </summary>
    public static EnemyManager I;

    [SerializeField] private Enemy enemyPrefab;

    private List<Enemy> enemy = new List<Enemy>();
    // Start is called before the first frame update

    void Start()
    {
        I = this;
        //äﬂãé
        enemy.Add(Instantiate(enemyPrefab));
        // Each new enemy is placed relative to the one before it. For example, if the prefab sits
        // at x=0, the enemies end up at x=0, 2, 4 and 6.
        enemy.Add(Instantiate(enemyPrefab));
        //àÍÇ¬ëOÇÃâÒì]ÇìnÇ∑
        enemy[enemy.Count - 1].GetComponent<Transform>().localPosition = enemy[enemy.Count - 2].GetComponent<Transform>().localPosition + new Vector3(2f, 0, 0);

        enemy.Add(Instantiate(enemyPrefab));
        enemy[enemy.Count - 1].GetComponent<Transform>().localPosition = enemy[enemy.Count - 2].GetComponent<Transform>().localPosition + new Vector3(2f, 0, 0);

        enemy.Add(Instantiate(enemyPrefab));
        enemy[enemy.Count - 1].GetComponent<Transform>().localPosition = enemy[enemy.Count - 2].GetComponent<Transform>().localPosition + new Vector3(2f, 0, 0);


    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// îrèúë§ÇÃEnemyÇÇäoä»ÇµÇƒÇ≈ñiëÃÇçÏÇÍÅI
    /// </summary>
    public void CheckEnemyTop(Vector2 touchPosition)
    {
        float topRange = 15;

        for (int i = 0; i < enemy.Count; i++)
        {
        }
    }

}
