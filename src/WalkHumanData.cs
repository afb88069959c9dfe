using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.IO; // 파일 읽기
using System.Text.RegularExpressions; // 텍스트 표현 형식
using System.Globalization;

/// <summary>
/// Loads worker rows. Columns 1 to 11 hold level, min, max, critical chance and critical damage
/// value and price pairs, and the current and max experience. Column 12 is the Korean name and 13
/// the other language's name.
/// </summary>
public class WalkHumanData : MonoBehaviour
{
    #region <<<< 읽을 언어 >>>>
    public int titleLang;   // 읽을 텍스트의 이름 언어
    #endregion

    
    
    // 딕셔너리 (Key, Value) -> Key로 Value
    public Dictionary<string, WalkHumanInfo> table = new Dictionary<string, WalkHumanInfo>();

    public void LoadTableFormAssetsFolder()
    {
        // 모바일 언어 가져오기
        string str = Application.systemLanguage.ToString();

        // Any device language other than Korean reads column 13.
        if (str == "Korean")    // 소유하고 있는 언어가 한국어일때
        {
            titleLang = 12;
        }
        else    // 그 외 기타 언어
        {
            titleLang = 13;
        }


        // This registers before loading, so the manager holds this object even if the file is
        // missing.
        GameManager.Instance.walkHumanData = this;
        string fileName = "Data/walkHumanData";

        // 파일 데이터 읽어들일 클래스
        TextAsset _textAsset = Resources.Load(fileName) as TextAsset; // Resources 폴더에서 파일 읽기

        // 데이터 파일을 못 찾음
        if (_textAsset == null)
        {
            Debug.Log("파일 읽기 실패 !!! " + fileName);
            return;
        }


        // Only CRLF line endings split rows.
        string[] row = Regex.Split(_textAsset.text, "\r\n"); // 읽은 파일 텍스트 분리
        foreach (string str2 in row)
        {
            // The first empty row ends reading, and later rows are skipped.
            if (str2 == string.Empty || str2.Length == 0)// 파일 내용이 없을 경우 추출 하지 않음
                break;
            if (str2[0] == '#') // 주석 처리 
                continue;

            string[] tx = str2.Split(',');  // ',' 으로 구분하여 배열에 저장

            // 파일에 적어놓은 Name 값을 Key로 사용하여 다른 Value에 접근 가능
            string key = tx[0];
            // 딕셔너리에 데이터 추가
            table.Add(key, new WalkHumanInfo
            {
                level = int.Parse(tx[1]),
                minValue = long.Parse(tx[2]),
                minPrice = long.Parse(tx[3]),
                maxValue = long.Parse(tx[4]),
                maxPrice = long.Parse(tx[5]),
                criticalPerValue = float.Parse(tx[6], CultureInfo.InvariantCulture),
                criticalPerPrice = long.Parse(tx[7]),
                criticalDamValue = float.Parse(tx[8], CultureInfo.InvariantCulture),
                criticalDamPrice = long.Parse(tx[9]),
                nowExp = long.Parse(tx[10]),
                maxExp = long.Parse(tx[11]),
                name = tx[titleLang]   // 해당 언어 텍스트의 이름
            }) ;
            
        }

        Debug.Log("일꾼 정보 읽기 완료 !!! " + fileName);
    }
}
