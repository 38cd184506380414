/*
 * Shows a stacked on-screen feed of stunt names with their accumulated scores. AddNewSuntInfo adds
 * to the newest entry when the name repeats, or clones simpleText into a new entry at the top.
 * Update slides each entry to its slot, counts down its keepTime, then fades and destroys it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class StuntInfoShow : MonoBehaviour
{
    public GameObject simpleText;
    public List<StuntTextData> list = new List<StuntTextData>();

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The slot for index i is (-100, -100 - i*30), so index 2 heads for (-100, -160); the
            // lerp factor 10*deltaTime eases the entry there.
            list[i].info.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(list[i].info.GetComponent<RectTransform>().anchoredPosition, new Vector2(-100, -100 - i * 30), 10 * Time.deltaTime);
            list[i].keepTime -= Time.deltaTime;
            if (list[i].keepTime <= 0)
            {
                // Alpha drops by deltaTime each frame, so a fully opaque entry fades out in about
                // one second after its keepTime ends.
                list[i].info.color = new Color(1, 1, 1, list[i].info.color.a - Time.deltaTime);
                if (list[i].info.color.a <= 0)
                {
                    Destroy(list[i].info.gameObject);
                    list.RemoveAt(i);
                }
            }
        }


    }
    public void AddNewSuntInfo(string sname, int score)
    {

        if (list.Count != 0)
        {
            // Only the newest entry is compared, so an older entry with the same name starts a new
            // line.
            if (sname != list[0].stuntName)
            {
                StuntTextData infobegin = new StuntTextData();
                GameObject g = Instantiate(simpleText);
                g.transform.parent = transform;
                g.transform.position = simpleText.transform.position;
                g.transform.rotation = simpleText.transform.rotation;
                g.transform.localScale = Vector3.one;
                infobegin.info = g.GetComponent<Text>();
                infobegin.stuntName = sname;
                infobegin.score = score;
                infobegin.SetText();
                list.Insert(0, infobegin);

            }
            else
            {
                // For a repeated stunt the score is added and full opacity restored; for example,
                // 50 then 30 shows name+80.
                list[0].score += score;
                list[0].info.color = new Color(1, 1, 1, 1);
                list[0].SetText();
            }

        }
        else
        {
            StuntTextData infobegin = new StuntTextData();
            GameObject g = Instantiate(simpleText);
            g.transform.parent = transform;
            g.transform.position = simpleText.transform.position;
            g.transform.rotation = simpleText.transform.rotation;
            g.transform.localScale = Vector3.one;
            infobegin.info = g.GetComponent<Text>();
            infobegin.stuntName = sname;
            infobegin.score = score;
            infobegin.SetText();
            list.Insert(0, infobegin);

        }
    }
}

[System.Serializable]
public class StuntTextData
{

    public Text info;
    public string stuntName;
    public int score;
    public float keepTime = 1;

    public void SetText()
    {
        info.text = stuntName + "+" + score;
    }
}
