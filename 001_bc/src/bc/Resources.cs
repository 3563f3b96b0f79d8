using System.Drawing;
using System.Drawing.Drawing2D;

namespace bc
{
	/// <summary>
	/// The program's own images that no resource file holds, drawn from their names. Get hands out
	/// a new image each time: the caller owns it (an ImageHandle disposes it).
	/// </summary>
	internal static class Resources
	{
		internal enum Glyph_t { ePlay, ePause, ePhotoStack, eVideo, eBadge, eLoading, eSeekBar }

		internal sealed class Image_t
		{
			private readonly Glyph_t mGlyph;
			private readonly Color mColor;

			public Image_t(Glyph_t aGlyph, Color aColor)
			{
				mGlyph = aGlyph;
				mColor = aColor;
			}

			public Image Get()
			{
				Bitmap vImage = new Bitmap(20, 20);
				using (Graphics vGraphics = Graphics.FromImage(vImage))
				using (SolidBrush vBrush = new SolidBrush(mColor))
				using (Pen vPen = new Pen(mColor))
				{
					vGraphics.SmoothingMode = SmoothingMode.AntiAlias;
					switch (mGlyph)
					{
						case Glyph_t.ePlay:
							vGraphics.FillPolygon(vBrush, new Point[] { new Point(5, 3), new Point(17, 10), new Point(5, 17) });
							break;
						case Glyph_t.ePause:
							vGraphics.FillRectangle(vBrush, 4, 3, 4, 14);
							vGraphics.FillRectangle(vBrush, 12, 3, 4, 14);
							break;
						case Glyph_t.ePhotoStack:
							vGraphics.DrawRectangle(vPen, 6, 2, 12, 10);
							vGraphics.DrawRectangle(vPen, 4, 4, 12, 10);
							vGraphics.FillRectangle(vBrush, 2, 6, 12, 10);
							break;
						case Glyph_t.eVideo:
							vGraphics.FillRectangle(vBrush, 1, 5, 12, 10);
							vGraphics.FillPolygon(vBrush, new Point[] { new Point(13, 10), new Point(19, 5), new Point(19, 15) });
							break;
						case Glyph_t.eBadge:
							vGraphics.FillEllipse(vBrush, 0, 0, 19, 19);
							break;
						case Glyph_t.eSeekBar:
							vGraphics.FillRectangle(vBrush, 0, 8, 20, 4);
							break;
						case Glyph_t.eLoading:
							for (int vArc = 0; vArc < 8; vArc += 2)
							{
								vGraphics.DrawArc(vPen, 2, 2, 16, 16, vArc * 45, 45);
							}
							break;
					}
				}
				return vImage;
			}
		}

		/// <summary>
		/// The adventure wizard's score badge (the score is written on it in white) and the
		/// image shown while the possible adventures are found.
		/// </summary>
		internal static class AdventureWizard
		{
			public static readonly Image_t ScoreBadge = new Image_t(Glyph_t.eBadge, SystemColors.Highlight);
			public static readonly Image_t Loading = new Image_t(Glyph_t.eLoading, SystemColors.ControlDark);
		}

		/// <summary>
		/// The adventure playback's buttons (normal, hover and pressed), its seek bar's track and
		/// thumb and its media marks.
		/// </summary>
		internal static class AdventureMode
		{
			public static readonly Image_t Play = new Image_t(Glyph_t.ePlay, SystemColors.Window);
			public static readonly Image_t PlayHover = new Image_t(Glyph_t.ePlay, SystemColors.HotTrack);
			public static readonly Image_t PlayDown = new Image_t(Glyph_t.ePlay, SystemColors.ControlDark);
			public static readonly Image_t Pause = new Image_t(Glyph_t.ePause, SystemColors.Window);
			public static readonly Image_t PauseHover = new Image_t(Glyph_t.ePause, SystemColors.HotTrack);
			public static readonly Image_t PauseDown = new Image_t(Glyph_t.ePause, SystemColors.ControlDark);
			public static readonly Image_t PhotoStack = new Image_t(Glyph_t.ePhotoStack, SystemColors.Window);
			public static readonly Image_t VideoIcon = new Image_t(Glyph_t.eVideo, SystemColors.Window);
			public static readonly Image_t SeekBar = new Image_t(Glyph_t.eSeekBar, SystemColors.ControlLight);
			public static readonly Image_t SeekThumb = new Image_t(Glyph_t.eBadge, SystemColors.Window);
		}
	}
}
