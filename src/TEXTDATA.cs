using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Loads UI texts into a list by row order. Callers address a text by its position, so inserting or
/// removing a row shifts every later index.
/// </summary>
public class TextData : MonoBehaviour
{
    public List<TEXTDATA> Texts = new List<TEXTDATA>(); // 텍스트 정보 리스트 정의

    // n개의 언어를 지원
    public int languageCount = 1;

    public void LoadTableFormAssetsFolder()
    {
        // 모바일 언어 가져오기
        string str = Application.systemLanguage.ToString();

        if (str == "Korean")    // 소유하고 있는 언어가 한국어일때
        {
            languageCount = 1;
        }
        else    // 그 외 기타 언어
        {
            languageCount = 2;
        }

        // This registers before loading, so the manager holds this object even if the file is
        // missing.
        GameManager.Instance.textData = this;
        string fileName = "Data/textData";

        TextAsset textAsset = Resources.Load(fileName) as TextAsset;

        if (textAsset == null)
        {
            Debug.Log("파일읽기 실패 !! " + fileName);
            return;
        }

        // csv를 입력한 텍스트파일 읽기
        // 해당 텍스트는 \r\n 으로 모든 줄바꿈 처리를 하여 줄별 배열에 담는 작업
        string[] row = Regex.Split(textAsset.text, "\r\n");
        foreach (string s in row)
        {
            // The first empty row ends reading. Comment rows starting with '#' are skipped and
            // take no index.
            if (s == string.Empty || s.Length == 0)
                break;
            if (s[0] == '#')    // 특수문자는 제외
                continue;

            string[] tx = s.Split(',');

            // Texts is never cleared, so calling the loader twice appends a second copy.
            Texts.Add(new TEXTDATA()
            {
                text = tx[languageCount]
            });
        }

        Debug.Log("언어파일 읽기 완료!! " + fileName);
    }
}
public class TEXTDATA
{
    public string text; // 1개의 언어를 표현하는 변수
}
