using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.IO; // 파일 읽기
using System.Text.RegularExpressions; // 텍스트 표현 형식
using System.Globalization;

/// <summary>
/// Loads planet rows. Columns are 0 key, 1 buy price, 2 buy flag kept as text, 3 to 10
/// per-percentage and price pairs for ozone, water, ground and forest, 11 and 12 further prices, 13
/// Korean name, 14 the other language's name.
/// </summary>
public class PlanetData : MonoBehaviour
{
    #region <<<< 읽을 언어 >>>>
    public int titleLang;   // 읽을 텍스트의 이름 언어
    #endregion

    
    
    // 딕셔너리 (Key, Value) -> Key로 Value
    public Dictionary<string, PlanetInfo> table = new Dictionary<string, PlanetInfo>();

    public void LoadTableFormAssetsFolder()
    {
        // 모바일 언어 가져오기
        string str = Application.systemLanguage.ToString();

        // Any device language other than Korean reads column 14.
        if (str == "Korean")    // 소유하고 있는 언어가 한국어일때
        {
            titleLang = 13;
        }
        else    // 그 외 기타 언어
        {
            titleLang = 14;
        }


        // This registers before loading, so the manager holds this object even if the file is
        // missing.
        GameManager.Instance.planetData = this;
        string fileName = "Data/PlanetData";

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
            table.Add(key, new PlanetInfo
            {
                name = tx[titleLang],   // 해당 언어 텍스트의 이름
                BuyPrice = long.Parse(tx[1]),
                BuyChk = tx[2],
                oZonePer = float.Parse(tx[3], CultureInfo.InvariantCulture),
                oZonePrice = long.Parse(tx[4]),
                waterPer = float.Parse(tx[5], CultureInfo.InvariantCulture),
                waterPrice = long.Parse(tx[6]),
                groundPer = float.Parse(tx[7], CultureInfo.InvariantCulture),
                groundPrice = long.Parse(tx[8]),
                forestPer = float.Parse(tx[9], CultureInfo.InvariantCulture),
                forestPrice = long.Parse(tx[10]),
                myPlanetPrice = long.Parse(tx[11]),
                systemPlanetPrice = long.Parse(tx[12])
            }) ;
            
        }

        Debug.Log("테라포밍 정보 읽기 완료 !!! " + fileName);
    }
}
