/*
 * Json.NET helpers for SheetInfo: two methods turn JSON text into one SheetInfo or a list, and two
 * build SheetInfo objects and serialize them. The other two parse fixed JSON literals and read
 * values into locals without returning them.
 */
using System;
using System.Collections.Generic;
using WinExcelIEview.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace WinExcelIEview.PublicMethod
{
    class c_json
    {
        public static void arrayJson()
        {

            string tmpResultA = @"[{'a':'a1','b':'b1'},{'a':'a2','b':'b2'}]";


            // Json.NET accepts the single-quoted keys and values, and index 1 selects the second
            // object, so both a and b end up as "a2".
            JArray answerDetailListInner = (JArray)JsonConvert.DeserializeObject(tmpResultA);

            // 通过Json数组获取数据
            var a = answerDetailListInner[1]["a"].ToString();
            // 通过Json数组对象获取数据
            JObject answerDetailInfoObj = (JObject)answerDetailListInner[1];
            var b = answerDetailInfoObj["a"].ToString();


        }

        public static void jsonText()
        {
            //JSON反序列化
            string tmpResultA = @"{""beijing"":{""zone"":""海淀"",""zone_en"":""haidian""}}";
            // The result is indexed by the outer key, then by the inner key.
            JObject jo = (JObject)JsonConvert.DeserializeObject(tmpResultA);
            var a = jo["beijing"]["zone"].ToString();
            var b = jo["beijing"]["zone_en"].ToString();
        }

        /// <summary>
        /// json字符串转对象
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        public static SheetInfo jsonToSheetInfo(string jsonStr) {
            JsonSerializer serializer=new JsonSerializer();
            // A null argument is read as empty text.
            StringReader sr=new StringReader(jsonStr ?? "");
            SheetInfo info=(SheetInfo)serializer.Deserialize(new JsonTextReader(sr), typeof(SheetInfo));
            return info;
        }

        /// <summary>
        /// jsonstr转对象list
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        public static System.Collections.Generic.List<SheetInfo> jsonToListSheetInfo(string jsonStr)
        {
            JsonSerializer serializer = new JsonSerializer();
            // If this marker object occurs, the text is cut just before its first occurrence and
            // closed with "]", so every entry from the marker onward is dropped; e.g.
            // [{X},{"sheets":"Sheet1","cells":"0",...}] becomes [{X}]. A null argument throws at
            // IndexOf.
            string addString = ",{\"sheets\":\"Sheet1\",\"cells\":\"0\"";
            if (jsonStr.IndexOf(addString) > -1)
            {
                jsonStr = jsonStr.Substring(0, jsonStr.IndexOf(addString)) + "]";
            }
            StringReader sr = new StringReader(jsonStr);
            System.Collections.Generic.List<SheetInfo> infolist = serializer.Deserialize<System.Collections.Generic.List<SheetInfo>>(new JsonTextReader(sr));
            return infolist;
        }

        /// <summary>
        /// 转换json
        /// </summary>
        public static void SheetInfoToJson() {
            SheetInfo info = new SheetInfo();
         
            JsonSerializer serializer = new JsonSerializer();
            StringWriter sw = new StringWriter();

            // A default SheetInfo is serialized into sw and the text is not returned.
            serializer.Serialize(new JsonTextWriter(sw), info);
        }

        /// <summary>
        /// 转换list
        /// </summary>
        public static void SheetInfoToJsonList() {
            System.Collections.Generic.List<SheetInfo> infolist = new System.Collections.Generic.List<SheetInfo>();
            // Builds four SheetInfo entries that share the same Type, Value and Cells, then writes
            // the JSON array to the console.
            for (int i = 0; i < 4; i++)
            {
                SheetInfo info = new SheetInfo();
                info.Type = "上下标";
                info.Value = "J=mv<d>m<d><u>2<u>/ω<d>0<d><u>2<u>";
                info.Cells = "F12";
                infolist.Add(info);
            }
            

            JsonSerializer serializer = new JsonSerializer();
            StringWriter sw = new StringWriter();

            serializer.Serialize(new JsonTextWriter(sw), infolist);
            Console.WriteLine(sw.GetStringBuilder().ToString());
        }

    }
}
