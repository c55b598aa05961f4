/*
 * Holds one error message in two strings and chooses between them by Globals.Instance.Language
 * when strError is read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using tcgData;

public class ErrorInfo
{
    public int nID;
    private string strKR;
    private string strCN;
    public string strError
	{
		get
		{
			// Only "ZH_CN" returns strCN; any other language value, including null, returns strKR.
			switch (Globals.Instance.Language)
			{
			case "ZH_CN":
				return strCN;
			default:
				return strKR;
			}
		}
	}

	public ErrorInfo()
	{
	}

	public void Parse(ErrorConfig sData)
	{
        this.nID = sData.ID;
		this.strKR = sData.ErrorContent;
		this.strCN = sData.EN;
	}
	
	private static Dictionary<string, int> dicErrorIndex;
}
