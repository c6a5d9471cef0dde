/*
 * Saves objects as JSON strings in PlayerPrefs and reads them back, returning null when the stored
 * text is empty or fails to parse. One shared settings object makes reads replace initialized
 * members and skips read-only properties. RijndaelDecrypt stands apart and turns Base64 text into
 * AES-ECB plaintext.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// 存档：对象以 JSON 字符串存入 PlayerPrefs；服务器回复的 Rijndael(AES) 解密
/// </summary>
public static class IOHelper
{
    /// <summary>
    /// Replace makes Json.NET build new lists and objects on read instead of adding to ones created
    /// by field initializers, so defaults are not duplicated.
    /// </summary>
    static JsonSerializerSettings shezhi = new JsonSerializerSettings
    {
        ObjectCreationHandling = ObjectCreationHandling.Replace,
        ContractResolver = new Save_Resolver(),
    };

    //只存能读回来的成员（只读属性如 Vector3.normalized 不存）
    class Save_Resolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty p = base.CreateProperty(member, memberSerialization);
            if (member is PropertyInfo && !p.Writable)
            {
                p.Ignored = true;
            }
            return p;
        }
    }

    /// <summary>
    /// 保存对象
    /// </summary>
    public static void SetData(string key, object obj)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(obj, shezhi));
    }

    /// <summary>
    /// 读取对象，没有或者不对时为null
    /// </summary>
    public static object GetData(string key, Type type)
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, which yz_save turns
        // into null.
        return yz_save(PlayerPrefs.GetString(key), type);
    }

    /// <summary>
    /// 验证存档字符串并转换成对象，不对时为null
    /// </summary>
    public static object yz_save(string str, Type type)
    {
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        try
        {
            return JsonConvert.DeserializeObject(str, type, shezhi);
        }
        catch (JsonException)
        {
            // Only JSON errors are caught; other exceptions reach the caller.
            return null;
        }
    }

    /// <summary>
    /// Rijndael(AES) 解密：密文 Base64，ECB，PKCS7，密钥为字符串的 UTF-8
    /// </summary>
    public static string RijndaelDecrypt(string pString, string pKey)
    {
        byte[] keyArray = Encoding.UTF8.GetBytes(pKey);
        byte[] toDecryptArray = Convert.FromBase64String(pString);
        using (Aes aes = Aes.Create())
        {
            // The key's UTF-8 length must be 16, 24 or 32 bytes for AES.
            aes.Key = keyArray;
            byte[] resultArray = aes.DecryptEcb(toDecryptArray, PaddingMode.PKCS7);
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
