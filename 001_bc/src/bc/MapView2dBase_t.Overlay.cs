/*
 * Draws the shapes that map tools ask for as simple GDI+ drawings on a 2D map view. Each factory
 * method copies the native position it is given into a long (8 bytes) and wraps it in a nested
 * Shape_t. A shape adds itself to mShapes when it is made and removes itself on Dispose, and
 * OnPaint draws whatever the list holds at that moment. Positions are turned into screen points on
 * every paint through the view's display, so shapes tied to positions follow the map. Area, region
 * and trail requests get empty objects, and a sonar rubber band is refused with
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The tool layer of a 2D map view: the rubber bands, marquees and markers that the tools make
	/// are drawn with GDI+ over the view, each at the screen points of its positions (the display
	/// converts them), until the tool disposes of it.
	/// </summary>
	internal abstract partial class MapView2dBase_t : ToolOverlayIntf_t
	{
		/// <summary>
		/// Shapes are drawn in the order they were made, so a newer shape paints over an older one.
		/// </summary>
		private readonly List<Shape_t> mShapes = new List<Shape_t>();

		/// <summary>Nothing else paints the view: the layer clears it and draws its shapes.</summary>
		protected override void OnPaint(PaintEventArgs aArgs)
		{
			aArgs.Graphics.Clear(Color.FromArgb(230, 232, 220));
			aArgs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Painting walks a copy of the list, so a shape that is added or disposed of during
			// painting does not change the collection being enumerated.
			foreach (Shape_t vShape in mShapes.ToArray())
			{
				vShape.Paint(aArgs.Graphics);
			}
			base.OnPaint(aArgs);
		}

		private unsafe PointF ScreenOf(long aPosition)
		{
			// The position is passed by address, and aPosition is this method's own copy, so the
			// caller's value is never touched.
			return Module1.PositionToScreen((MapDisplay.NearestSearchIntf_t*)Display(), (geo.Position_t*)&aPosition);
		}

		private unsafe long PositionOf(Point aPoint)
		{
			long vPosition;
			Module1.ScreenToPosition((MapDisplay.NearestSearchIntf_t*)Display(), aPoint.X, aPoint.Y, (geo.Position_t*)&vPosition);
			return vPosition;
		}

		public unsafe snr.SonarRubberBandIntf_t CreateSonarRubberBand(SonarPoint_t* aStartPos, int aLineWidth)
		{
			throw new NotSupportedException("A 2D map view has no sonar points.");
		}

		public unsafe RubberBandIntf_t CreateRubberBand(geo.Position_t* aStartPos, int aLineWidth)
		{
			return new Band_t(this, *(long*)aStartPos, aLineWidth, false);
		}

		public unsafe RubberBandIntf_t CreateAnnotatedRubberBand(geo.Position_t* aStartPos, int aLineWidth)
		{
			return new Band_t(this, *(long*)aStartPos, aLineWidth, true);
		}

		public unsafe RubberPolylineIntf_t CreateRubberPolyline(geo.Position_t* aStartPos, int aLineWidth)
		{
			Band_t vBand = new Band_t(this, *(long*)aStartPos, aLineWidth, false);
			// Unlike a plain rubber band, a polyline follows the pointer as soon as it is made.
			vBand.TrackMouseMovement(true);
			return vBand;
		}

		public MarqueeIntf_t CreateMarquee(Point aStartPoint, Point aEndPoint)
		{
			Box_t vBox = new Box_t(this);
			vBox.UpdateBox(aStartPoint, aEndPoint);
			return vBox;
		}

		public MarqueeIntf_t CreateMarquee(Point aPoint)
		{
			// The box starts with zero size at the point until UpdateBox widens it.
			return CreateMarquee(aPoint, aPoint);
		}

		public unsafe PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, geo.Position_t* aEndPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
		{
			return new GeoBox_t(this, *(long*)aStartPos, *(long*)aEndPos, aOutlineColor->Value, aHighlightColor->Value);
		}

		public unsafe PersistentMarqueeIntf_t CreatePersistentMarquee(geo.Position_t* aStartPos, gdi.Color_t* aOutlineColor, gdi.Color_t* aHighlightColor)
		{
			return CreatePersistentMarquee(aStartPos, aStartPos, aOutlineColor, aHighlightColor);
		}

		/// <summary>The image is the engine's bitmap, which is not drawn here: a marker stands at the point.</summary>
		public unsafe OverlayIntf_t CreateOverlay(Point aPoint, gdi.DibSection_t* aImage)
		{
			Mark_t vMark = new Mark_t(this, false);
			vMark.Position(aPoint);
			return vMark;
		}

		public unsafe WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage, Size aImageOffset)
		{
			Mark_t vMark = new Mark_t(this, true);
			vMark.Offset = aImageOffset;
			vMark.Position(aPoint);
			return vMark;
		}

		public unsafe WorldOverlayIntf_t CreateWorldOverlay(geo.Position_t* aPoint, gdi.DibSection_t* aImage)
		{
			return CreateWorldOverlay(aPoint, aImage, Size.Empty);
		}

		/// <summary>Areas, regions and trails are the engine's shapes, which it draws on its own layer: none is drawn here.</summary>
		public unsafe AreaIntf_t CreateArea(mpl.Area_t* aArea, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
		{
			return new EngineArea_t();
		}

		public unsafe GeoRegionIntf_t CreateGeoRegion(geo.Region_t* aRegion, gdi.Color_t* aOutlineColor, gdi.Color_t* aFillColor)
		{
			return new EngineRegion_t();
		}

		public unsafe TrailIntf_t CreateTrail(Standard.NativeValue* aTrailSegments, gdi.Color_t* aColor)
		{
			return new EngineTrail_t();
		}

		public unsafe MapTooltipIntf_t CreateTooltip(geo.Position_t* aPosition, map.ProjectorIntf_t* aProjector, Standard.NativeString* aAdditionalText, bool aShowPosition, NearResultsQueue* aNearResultsQueue)
		{
			return new Tip_t(this, *(long*)aPosition, Module1.ToManagedStringOrNull(aAdditionalText));
		}

		/// <summary>A shape of the layer: it shows from its making until it is disposed of.</summary>
		private abstract class Shape_t : IDisposable
		{
			protected readonly MapView2dBase_t mView;

			protected Shape_t(MapView2dBase_t aView)
			{
				mView = aView;
				// Adding the shape and repainting here is what makes it show; a tool that never
				// disposes of a shape leaves it on the view.
				mView.mShapes.Add(this);
				mView.Invalidate();
			}

			public abstract void Paint(Graphics aGraphics);

			public virtual void Dispose()
			{
				mView.mShapes.Remove(this);
				mView.Invalidate();
			}
		}

		/// <summary>
		/// A rubber band (or polyline): from its start through its vias to the pointer while it
		/// follows the mouse, then to its anchored end. The annotated band writes its length at the
		/// pointer.
		/// </summary>
		private unsafe class Band_t : Shape_t, RubberBandIntf_t, RubberPolylineIntf_t
		{
			private readonly List<long> mPoints = new List<long>();
			private readonly int mWidth;
			private readonly bool mAnnotated;
			private long? mEnd;
			private Point? mPointer;
			private bool mTracking;
			private bool mActive = true;
			private geo.Polyline_t* mPolyline;

			public Band_t(MapView2dBase_t aView, long aStart, int aLineWidth, bool aAnnotated) : base(aView)
			{
				mPoints.Add(aStart);
				// A width of zero or less becomes 1, so the pen always has a visible width.
				mWidth = Math.Max(1, aLineWidth);
				mAnnotated = aAnnotated;
			}

			public void AnchorEnd(geo.Position_t* aViaPos)
			{
				mEnd = *(long*)aViaPos;
				mView.Invalidate();
			}

			public void AddVia(geo.Position_t* aViaPos)
			{
				mPoints.Add(*(long*)aViaPos);
				mView.Invalidate();
			}

			public void AddPoint(geo.Position_t* aPosition)
			{
				AddVia(aPosition);
			}

			/// <summary>The polyline's positions (8 bytes each) run from the begin to the end address of its vector at 4.</summary>
			public void AddVias(geo.Polyline_t* aPolyline)
			{
				int* vVector = (int*)((byte*)aPolyline + 4);
				// The begin and end addresses are read as 32-bit ints, one position every 8 bytes;
				// for example begin 1000 and end 1024 adds three positions, and equal addresses
				// add none.
				for (int vAddress = vVector[0]; vAddress < vVector[1]; vAddress += 8)
				{
					mPoints.Add(*(long*)vAddress);
				}
				mView.Invalidate();
			}

			/// <summary>The start and vias as a native polyline, owned by the band.</summary>
			public geo.Polyline_t* ViaPoints()
			{
				// Only the latest polyline is kept: each call frees the previous one, so a pointer
				// from an earlier call is no longer valid.
				FreePolyline();
				// The block is a 12-byte header (0, begin, end) followed by the positions. For 3
				// points it is 36 bytes, with end at begin + 24. The anchored end and the pointer
				// are left out.
				byte* vBlock = (byte*)Module1.@new((uint)(12 + 8 * mPoints.Count));
				int vBegin = (int)(vBlock + 12);
				*(int*)vBlock = 0;
				*(int*)(vBlock + 4) = vBegin;
				*(int*)(vBlock + 8) = vBegin + 8 * mPoints.Count;
				for (int vIndex = 0; vIndex < mPoints.Count; vIndex++)
				{
					*(long*)(vBegin + 8 * vIndex) = mPoints[vIndex];
				}
				mPolyline = (geo.Polyline_t*)vBlock;
				return mPolyline;
			}

			public geo.Polyline_t* Polyline()
			{
				return ViaPoints();
			}

			public void TrackMouseMovement(bool aTrackMouseMovement)
			{
				// Acting only on a real change keeps the mouse handler from being subscribed twice
				// or removed when it was never added.
				if (aTrackMouseMovement != mTracking)
				{
					mTracking = aTrackMouseMovement;
					if (mTracking)
					{
						mView.MouseMove += HandleMouseMove;
					}
					else
					{
						mView.MouseMove -= HandleMouseMove;
						// Clearing the pointer stops the band drawing to the last mouse spot and
						// drops that spot from Length.
						mPointer = null;
					}
					mView.Invalidate();
				}
			}

			public void Active(bool aActive)
			{
				mActive = aActive;
				mView.Invalidate();
			}

			private void HandleMouseMove(object aSender, MouseEventArgs aArgs)
			{
				mPointer = aArgs.Location;
				mView.Invalidate();
			}

			/// <summary>The band's length in metres, to the pointer while it follows it.</summary>
			public double Length()
			{
				List<long> vPoints = new List<long>(mPoints);
				if (mPointer.HasValue)
				{
					// The pointer's screen point is turned back into a position, so the length
					// measures to where the mouse is now.
					vPoints.Add(mView.PositionOf(mPointer.Value));
				}
				double vLength = 0.0;
				// The length is the sum of the distances between consecutive points; with one
				// point and no pointer it stays 0. The anchored end is not counted.
				for (int vIndex = 1; vIndex < vPoints.Count; vIndex++)
				{
					long vFrom = vPoints[vIndex - 1];
					long vTo = vPoints[vIndex];
					vLength += Module1.PositionDistance((geo.Position_t*)&vFrom, (geo.Position_t*)&vTo);
				}
				return vLength;
			}

			public override void Paint(Graphics aGraphics)
			{
				if (!mActive)
				{
					return;
				}
				// The drawing order is start and vias, then the pointer, then the anchored end.
				List<PointF> vPoints = mPoints.ConvertAll(mView.ScreenOf);
				if (mPointer.HasValue)
				{
					vPoints.Add(mPointer.Value);
				}
				if (mEnd.HasValue)
				{
					vPoints.Add(mView.ScreenOf(mEnd.Value));
				}
				using (Pen vPen = new Pen(Color.FromArgb(200, Color.Magenta), mWidth))
				{
					// DrawLines needs at least two points, so a band that has only its start draws
					// nothing.
					if (vPoints.Count > 1)
					{
						aGraphics.DrawLines(vPen, vPoints.ToArray());
					}
				}
				if (mAnnotated && mPointer.HasValue)
				{
					// The length is written 12 pixels right of and below the pointer.
					aGraphics.DrawString(Module1.FormatDistance(Length()), mView.Font, Brushes.Black, mPointer.Value.X + 12, mPointer.Value.Y + 12);
				}
			}

			private void FreePolyline()
			{
				if (mPolyline != null)
				{
					Module1.delete(mPolyline);
					mPolyline = null;
				}
			}

			public override void Dispose()
			{
				TrackMouseMovement(false);
				FreePolyline();
				base.Dispose();
			}
		}

		/// <summary>A marquee: a dashed box between two screen points.</summary>
		private class Box_t : Shape_t, MarqueeIntf_t
		{
			private Rectangle mBox;

			public Box_t(MapView2dBase_t aView) : base(aView)
			{
			}

			public event EventHandler MarqueeChanged;

			public void UpdateBox(Point aStartPoint, Point aEndPoint)
			{
				// The box is made from the smaller and larger coordinates, so a drag in any
				// direction gives a positive size. For example, start (50,40) and end (10,20) give
				// left 10, top 20, right 50, bottom 40.
				mBox = Rectangle.FromLTRB(Math.Min(aStartPoint.X, aEndPoint.X), Math.Min(aStartPoint.Y, aEndPoint.Y), Math.Max(aStartPoint.X, aEndPoint.X), Math.Max(aStartPoint.Y, aEndPoint.Y));
				mView.Invalidate();
				MarqueeChanged?.Invoke(this, EventArgs.Empty);
			}

			public Rectangle Box()
			{
				return mBox;
			}

			public override void Paint(Graphics aGraphics)
			{
				using (Pen vPen = new Pen(Color.Black))
				{
					vPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					aGraphics.DrawRectangle(vPen, mBox);
				}
			}
		}

		/// <summary>A box between two positions, each leg drawn in the highlight colour when it is highlighted.</summary>
		private unsafe class GeoBox_t : Shape_t, PersistentMarqueeIntf_t
		{
			private readonly geo.Position_t* mCorners;
			private readonly Color mOutline;
			private readonly Color mHighlight;
			private readonly bool[] mHighlighted = new bool[4];

			public GeoBox_t(MapView2dBase_t aView, long aStart, long aEnd, int aOutline, int aHighlight) : base(aView)
			{
				// The two corners live in a 16-byte native block so StartPoint and EndPoint can
				// hand out pointers to them. The block is freed in Dispose.
				mCorners = (geo.Position_t*)Module1.@new(16u);
				*(long*)mCorners = aStart;
				*((long*)mCorners + 1) = aEnd;
				mOutline = Color.FromArgb(aOutline);
				mHighlight = Color.FromArgb(aHighlight);
			}

			public geo.Position_t* StartPoint
			{
				get { return mCorners; }
				// The setter copies the value in, so the caller's position can go away afterwards.
				set { *(long*)mCorners = *(long*)value; mView.Invalidate(); }
			}

			public geo.Position_t* EndPoint
			{
				get { return (geo.Position_t*)((long*)mCorners + 1); }
				set { *((long*)mCorners + 1) = *(long*)value; mView.Invalidate(); }
			}

			/// <summary>The box: not empty (0), north at 4, west at 8, south at 12, east at 16.</summary>
			public geo.Box_t* Box(geo.Box_t* aBox)
			{
				// Each corner is read as two ints: the first gives north and south, the second
				// gives west and east.
				int* vStart = (int*)StartPoint;
				int* vEnd = (int*)EndPoint;
				*(int*)aBox = 0;
				*(int*)((byte*)aBox + 4) = Math.Max(vStart[0], vEnd[0]);
				*(int*)((byte*)aBox + 8) = Math.Min(vStart[1], vEnd[1]);
				*(int*)((byte*)aBox + 12) = Math.Min(vStart[0], vEnd[0]);
				*(int*)((byte*)aBox + 16) = Math.Max(vStart[1], vEnd[1]);
				return aBox;
			}

			public void HighLightLegs(bool aHighlightWestLeg, bool aHighlightNorthLeg, bool aHighlightEastLeg, bool aHighlightSouthLeg)
			{
				mHighlighted[0] = aHighlightWestLeg;
				mHighlighted[1] = aHighlightNorthLeg;
				mHighlighted[2] = aHighlightEastLeg;
				mHighlighted[3] = aHighlightSouthLeg;
				mView.Invalidate();
			}

			public override void Paint(Graphics aGraphics)
			{
				geo.Box_t vBox;
				Box(&vBox);
				int* vSides = (int*)&vBox;
				// The box's sides are packed back into positions in the same int order, with the
				// west or east value as the high half, so ScreenOf can place the north-west and
				// south-east corners.
				long vNorthWest = ((long)vSides[2] << 32) | (uint)vSides[1];
				long vSouthEast = ((long)vSides[4] << 32) | (uint)vSides[3];
				PointF vTopLeft = mView.ScreenOf(vNorthWest);
				PointF vBottomRight = mView.ScreenOf(vSouthEast);
				PointF vTopRight = new PointF(vBottomRight.X, vTopLeft.Y);
				PointF vBottomLeft = new PointF(vTopLeft.X, vBottomRight.Y);
				// The legs are in the order west, north, east, south, which matches the index
				// order set by HighLightLegs.
				PointF[][] vLegs = { new[] { vBottomLeft, vTopLeft }, new[] { vTopLeft, vTopRight }, new[] { vTopRight, vBottomRight }, new[] { vBottomRight, vBottomLeft } };
				for (int vLeg = 0; vLeg < 4; vLeg++)
				{
					using (Pen vPen = new Pen(mHighlighted[vLeg] ? mHighlight : mOutline, 2))
					{
						aGraphics.DrawLine(vPen, vLegs[vLeg][0], vLegs[vLeg][1]);
					}
				}
			}

			public override void Dispose()
			{
				Module1.delete(mCorners);
				base.Dispose();
			}
		}

		/// <summary>A marker at a screen point, or at a position (with the image's offset).</summary>
		private unsafe class Mark_t : Shape_t, OverlayIntf_t, WorldOverlayIntf_t
		{
			private readonly bool mWorld;
			private Point mPoint;
			private long mPosition;
			public Size Offset;

			public Mark_t(MapView2dBase_t aView, bool aWorld) : base(aView)
			{
				mWorld = aWorld;
			}

			public void Position(Point aPoint)
			{
				mPoint = aPoint;
				mView.Invalidate();
			}

			public void Position(geo.Position_t* aPoint)
			{
				mPosition = *(long*)aPoint;
				mView.Invalidate();
			}

			public override void Paint(Graphics aGraphics)
			{
				// A world mark is placed from its position on every paint, so it follows the map;
				// a screen mark stays at its pixel.
				PointF vAt = mWorld ? mView.ScreenOf(mPosition) : mPoint;
				// The marker is a 10-pixel circle centred on the point shifted by Offset. Offset
				// is empty unless it is set, as CreateWorldOverlay does.
				RectangleF vMark = new RectangleF(vAt.X + Offset.Width - 5, vAt.Y + Offset.Height - 5, 10, 10);
				aGraphics.FillEllipse(Brushes.White, vMark);
				aGraphics.DrawEllipse(Pens.DarkBlue, vMark);
			}
		}

		/// <summary>A tooltip's text beside its position.</summary>
		private class Tip_t : Shape_t, MapTooltipIntf_t
		{
			private readonly long mPosition;
			private readonly string mText;

			public Tip_t(MapView2dBase_t aView, long aPosition, string aText) : base(aView)
			{
				mPosition = aPosition;
				// A null text becomes empty, and an empty tip draws nothing.
				mText = aText ?? string.Empty;
			}

			/// <summary>The engine's own tooltip: none here.</summary>
			public unsafe map.TooltipIntf_t* Tooltip()
			{
				return null;
			}

			public override void Paint(Graphics aGraphics)
			{
				if (mText.Length > 0)
				{
					PointF vAt = mView.ScreenOf(mPosition);
					// The text is drawn 10 pixels right of the position and 20 pixels above it.
					aGraphics.DrawString(mText, mView.Font, Brushes.Black, vAt.X + 10, vAt.Y - 20);
				}
			}
		}

		/// <summary>
		/// These empty types are what CreateArea, CreateGeoRegion and CreateTrail return, so their
		/// callers get an object and nothing is drawn on this layer.
		/// </summary>
		private class EngineArea_t : AreaIntf_t
		{
		}

		private class EngineRegion_t : GeoRegionIntf_t
		{
		}

		private class EngineTrail_t : TrailIntf_t
		{
		}
	}
}
