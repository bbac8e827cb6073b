/*
 * Declares a sub-panel contract: screen refresh, feature enabling, and visibility.
 */
namespace GenICamFWUpdate
{
    public interface ISubPanel
    {
        // 更新画面
        void OnExpose();

        // Feature操作可·不可
        void SetEnable(bool enable);

        bool Visible { get; set; }
    }
}
