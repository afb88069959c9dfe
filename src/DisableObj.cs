using UnityEngine;

public class DisableObj : MonoBehaviour
{
    // 버튼으로 해당 오브젝트를 비활성화 시키기기 위한 함수
    public void DisableObjBtn()
    {
        // This only deactivates the object and keeps it alive, so it can be shown again.
        this.gameObject.SetActive(false);
    }
}
