using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level's mission: its child MissionNodes run in order, each started when the one before it
/// completes.
/// </summary>
public class Mission : MonoBehaviour
{
    public List<Transform> mainTarget = new List<Transform>();
    private List<MissionNode> nodes = new List<MissionNode>();

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            MissionNode node = transform.GetChild(i).GetComponent<MissionNode>();
            if (node)
            {
                nodes.Add(node);
            }
        }
        foreach (MissionNode node in nodes)
        {
            node.MissionInit();
        }
        if (nodes.Count > 0)
        {
            nodes[0].MissionStart();
        }
    }

    public void NextNode(MissionNode node)
    {
        int index = nodes.IndexOf(node) + 1;
        if (index > 0 && index < nodes.Count)
        {
            nodes[index].MissionStart();
        }
    }
}
