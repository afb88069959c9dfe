using UnityEngine;

// 배경음, 효과음 관리자 : GameManager 필드로만 쓰이고, 사용하는 멤버는 없음
public class SoundManager : MonoBehaviour
{
}
