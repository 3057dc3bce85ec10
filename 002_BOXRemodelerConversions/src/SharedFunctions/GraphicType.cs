/*
 * Lists three graphic kinds; members take default values zero to two.
 */
using System.Web;
using BOXBasics.GWClientDefinition;
using Newtonsoft.Json.Linq;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public enum GraphicType
    {
        SebiaElpho, MolisElpho, HuSElpho
    }
}
