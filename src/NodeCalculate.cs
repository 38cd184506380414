/*
 * Shows two counters as "current/total" in a UI Text; for example, currnum 2 and sum 5 display
 * "2/5". SumNode raises the total and NodeChange the current count, and each one redraws the
 * label. GetInstance finds the scene's component on first use and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NodeCalculate : MonoBehaviour
{
    #region 声明实例化
    private static NodeCalculate _instance;
    public static NodeCalculate GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<NodeCalculate>();
            }
            return _instance;
        }
    }
    #endregion

    private int sum;
    public int currnum;
    public Text showtext;
    private void Start()
    {
        UpdateShowNode();
    }

    public void SumNode()
    {
        sum++;
        UpdateShowNode();
    }
    public void NodeChange()
    {
        currnum++;
        UpdateShowNode();
    }

    public void UpdateShowNode()
    {
        showtext.text = currnum + "/" + sum;
    }
}
