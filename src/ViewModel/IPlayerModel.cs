namespace ZALTELIO.Player.ViewModel
{
    /// <summary>
    /// 播放器介面資料模型
    /// </summary>
    public interface IPlayerModel
    {
    }
}
