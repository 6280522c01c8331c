/*
 * Stand-in for the Windows gdi32 calls with which ZedGraph 5.2.1 (ZedGraph.ReversibleFrame)
 * draws the rectangle that follows the mouse while the graph is zoomed by dragging (resize
 * mode). Mono maps gdi32 to libgdiplus, which lacks them, so ZedGraph.dll.config maps gdi32.dll
 * to this library for ZedGraph with a <dllmap>. The calls report success and draw nothing:
 * the drag still zooms the graph to the dragged area on release.
 */

/* HPEN CreatePen(int iStyle, int cWidth, COLORREF color) */
void *CreatePen(int style, int width, int color)
{
    return (void *)1;
}

/* BOOL DeleteObject(HGDIOBJ ho) */
int DeleteObject(void *obj)
{
    return 1;
}

/* HGDIOBJ GetStockObject(int i) */
void *GetStockObject(int index)
{
    return (void *)1;
}

/* BOOL Rectangle(HDC hdc, int left, int top, int right, int bottom) */
int Rectangle(void *dc, int left, int top, int right, int bottom)
{
    return 1;
}

/* HGDIOBJ SelectObject(HDC hdc, HGDIOBJ h): answers the object as the one selected before. */
void *SelectObject(void *dc, void *obj)
{
    return obj;
}

/* COLORREF SetBkColor(HDC hdc, COLORREF color): answers white as the colour before. */
int SetBkColor(void *dc, int color)
{
    return 0xFFFFFF;
}

/* int SetROP2(HDC hdc, int rop2): answers R2_COPYPEN (13) as the mode before. */
int SetROP2(void *dc, int drawMode)
{
    return 13;
}
