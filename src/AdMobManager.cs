using UnityEngine;

// 애드몹 광고 관리자 : GameManager 필드로만 쓰이고, 사용하는 멤버는 없음
public class AdMobManager : MonoBehaviour
{
}
