/*
 * Opens a fixed app link when the Button on this same GameObject is clicked; the click listener is
 * registered once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class 一键加群按钮 : MonoBehaviour
{
    public Button 按钮;

    // Start is called before the first frame update
    void Start()
    {
        按钮 = this.transform.GetComponent<Button>();

        按钮.onClick.AddListener(一键加群方法);
    }

    void 一键加群方法()
    {
        Application.OpenURL("mqqopensdkapi://bizAgent/qm/qr?url=http%3A%2F%2Fqm.qq.com%2Fcgi-bin%2Fqm%2Fqr%3Ffrom%3Dapp%26p%3Dandroid%26jump_from%3Dwebapi%26k%3DYOUR_QQ_GROUP_KEY");
    }
}
