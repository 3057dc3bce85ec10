namespace BOXRemodeler.Conversions.SharedFunctions
{
    /// <summary>
    /// Turns the curve data of an electrophoresis into the bytes of its image.
    /// </summary>
    public class GraphicConversion
    {
        public byte[] getImageStream(GraphicType graphicType, string graphicData)
        {
            switch (graphicType)
            {
                case GraphicType.SebiaElpho:
                    return new SebiaElpho(graphicData).getSebiaElpho();
                case GraphicType.MolisElpho:
                    return new SebiaElpho(graphicData, SebiaElpho.InputValue.MolisStandard).getSebiaElpho();
                case GraphicType.HuSElpho:
                    return new HsElpho().GetBytes(graphicData);
                default:
                    return null;
            }
        }
    }
}
