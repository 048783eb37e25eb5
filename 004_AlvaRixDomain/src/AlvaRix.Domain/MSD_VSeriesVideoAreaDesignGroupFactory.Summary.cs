namespace AlvaRix.Domain
{
    /// <summary>
    ///     VSeriesのビデオエリアデザイングループとして利用する金型情報が入ったデータ構造を作成するクラスです。
    /// </summary>
    internal partial class MSD_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
    }
}
