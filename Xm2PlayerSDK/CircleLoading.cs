/*
 * Draws a spinner of twelve spokes from InnerCircleRadius to OutnerCircleRadius round the
 * control's centre in ThemeColor. Each 80 ms timer tick moves headSpoke on by one and repaints.
 * OnPaint makes each spoke fainter the further it trails the head. Nothing turns until Start is
 * called, and disposing the control disposes the timer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Xm2PlayerSDK
{
    /// <summary>
    /// 加载动画: spokes from the inner to the outer circle round the centre, one bright and the rest
    /// fading behind it, moving on a timer once started.
    /// </summary>
    public class CircleLoading : Control
    {
        private const int SpokeCount = 12;
        private readonly Timer timer = new Timer { Interval = 80 };
        private int headSpoke;

        public int InnerCircleRadius { get; set; } = 5;
        public int OutnerCircleRadius { get; set; } = 15;
        public Color ThemeColor { get; set; } = Color.White;

        public CircleLoading()
        {
            // SupportsTransparentBackColor must be set before BackColor becomes Transparent, or
            // Control refuses the transparent colour.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            timer.Tick += (sender, e) =>
            {
                // Wraps from 11 back to 0.
                headSpoke = (headSpoke + 1) % SpokeCount;
                Invalidate();
            };
        }

        public void Start()
        {
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            float centerX = Width / 2f, centerY = Height / 2f;
            for (int i = 0; i < SpokeCount; i++)
            {
                double angle = 2 * Math.PI * i / SpokeCount;
                float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
                // Steps this spoke trails the head, 0 to 11; with headSpoke 3, spoke 4 has age 11,
                // so its alpha is 255 - 2200/12 = 72, while the head itself gets 255.
                int age = (headSpoke - i + SpokeCount) % SpokeCount;
                using (Pen pen = new Pen(Color.FromArgb(255 - age * 200 / SpokeCount, ThemeColor), 2))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, centerX + InnerCircleRadius * cos, centerY + InnerCircleRadius * sin,
                        centerX + OutnerCircleRadius * cos, centerY + OutnerCircleRadius * sin);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
