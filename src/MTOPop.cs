using UnityEngine;

// MTO 팝업 : GameManager 필드로만 쓰이고, 사용하는 멤버는 없음
public class MTOPop : MonoBehaviour
{
}
