using LitJson;
using UnityEngine;

public class JsonConfig : MonoBehaviour
{
    public JsonData consume, jumao, level, experience, boll_award;
    public void initJson() { }
    public void loadMaoXinxi() { }
    public void writeMaoXinxi() { }
    public void writeCZMaoXinxi() { }
}
