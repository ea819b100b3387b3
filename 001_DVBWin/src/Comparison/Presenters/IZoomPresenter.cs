/*
 * Internal contract for zoom steps, zoom reset, and turning zooming and panning on.
 */
using System;

namespace ZALRINIA.Aplikacija.Comparison.Presenters
{
    interface IZoomPresenter
    {
       void ZoomOut();
       void ZoomIn();
       void ResetZoom();
       void MakeZoomable();
       void MakeUnzoomable();
       void MakePanable();
    }
}
