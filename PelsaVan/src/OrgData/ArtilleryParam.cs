namespace PelsaVan.OrgData
{
    /// <summary>
    /// 炮兵参数（tabArtilleryParam 的一行）
    /// </summary>
    public class ArtilleryParam
    {
        public string ID { get; set; }
    }
}
