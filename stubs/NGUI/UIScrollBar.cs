// Stand-in for the UI library (NGUI): UIScrollBar, a slider showing a scroll position.
public class UIScrollBar : UISlider
{
}
