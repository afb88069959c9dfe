using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.IO; // 파일 읽기
using System.Text.RegularExpressions; // 텍스트 표현 형식
using System.Globalization;

/// <summary>
/// Loads drone production rows. Columns are 0 key, 1 level, 2 price, 3 value, 4 to 6 Korean texts
/// and 7 to 9 the other language's texts.
/// </summary>
public class ProductionDronData : MonoBehaviour
{
    #region <<<< 읽을 언어 >>>>
    public int titleLang;   // 읽을 텍스트의 이름 언어
    public int explanationLang; // 읽을 텍스트의 설명 언어
    public int subExplanationLang;  // 읽을 텍스트의 부설명 언어
    #endregion

    
    
    // 딕셔너리 (Key, Value) -> Key로 Value
    public Dictionary<string, ProductionDronInfo> table = new Dictionary<string, ProductionDronInfo>();

    public void LoadTableFormAssetsFolder()
    {
        // 모바일 언어 가져오기
        string str = Application.systemLanguage.ToString();

        // Any device language other than Korean reads columns 7 to 9.
        if (str == "Korean")    // 소유하고 있는 언어가 한국어일때
        {
            titleLang = 4;
            explanationLang = 5;
            subExplanationLang = 6;
        }
        else    // 그 외 기타 언어
        {
            titleLang = 7;
            explanationLang = 8;
            subExplanationLang = 9;
        }


        // This registers before loading, so the manager holds this object even if the file is
        // missing. The resource name starts lowercase and must match the file exactly.
        GameManager.Instance.productionDronData = this;
        string fileName = "Data/productionDronData";

        // 파일 데이터 읽어들일 클래스
        TextAsset _textAsset = Resources.Load(fileName) as TextAsset; // Resources 폴더에서 파일 읽기

        // 데이터 파일을 못 찾음
        if (_textAsset == null)
        {
            Debug.Log("파일 읽기 실패 !!! " + fileName);
            return;
        }


        // Only CRLF line endings split rows. With LF-only endings the whole file becomes one row.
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
            table.Add(key, new ProductionDronInfo
            {
                name = tx[titleLang],   // 해당 언어 텍스트의 이름
                explanation = tx[explanationLang],  // 해당 언어 텍스트의 설명
                subExplanation = tx[subExplanationLang],   // 해당 언어 텍스트의 부설명
                level = int.Parse(tx[1]),
                price =long.Parse( tx[2]),
                value = float.Parse(tx[3], CultureInfo.InvariantCulture)
            }) ;
            
        }

        Debug.Log("생산 드론 정보 읽기 완료 !!! " + fileName);
    }
}
