using System.ComponentModel.Design;

namespace System.Windows.Forms.PelleDor
{
    /// <summary>
    /// 处理圆钟计时事件的方法的委托。
    /// </summary>
    /// <param name="sender">触发事件的对象</param>
    /// <param name="e">包含事件数据的 ClockTickEventArgs 值</param>
    public delegate void ClockTickEventHandler(object sender, ClockTickEventArgs e);
}
