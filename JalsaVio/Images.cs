/*
 * Draws a button-style image into a new 32-bit ARGB bitmap sized by Settings.ImageSize.
 * GetRoundedRectangle paints the whole bitmap in BackGroundColor. It then builds a rounded outline
 * from four 10 by 10 corner arcs inset 5 pixels plus a joining rectangle, fills it, optionally
 * outlines it, and centres Text in the joining rectangle. The caller owns and must dispose the
 * returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace JalsaVio
{
    public class Images
    {
        /// <summary>
        /// Holds every input of GetRoundedRectangle; Text must not be null, and TextFont must be
        /// set whenever Text is non-empty.
        /// </summary>
        public struct  Settings
        {

            public Color BackGroundColor;
            public Color BackColor;
            public Color ForeColor;
            public Color TextColor;
            public Color BorderColor;
            public Font TextFont;
            public string Text;
            public Size ImageSize;
            public bool ApplyGlass;
            public bool ApplyInternalFill;
            public bool ApplyBorder;

        }

       public static  Bitmap GetRoundedRectangle(Settings ImageSetting)
        {

            Size OutlineSize = new Size(10,10);

            
            int OutLine_X_Start = 5;
            int OutLine_Y_Start = 5;

            int ImageWidth = ImageSetting.ImageSize.Width;
            int ImageHeight = ImageSetting.ImageSize.Height;

            // For a 100 by 40 image the right and bottom corner boxes start at 100 - 15 = 85 and
            // 40 - 15 = 25, so every corner box ends 5 pixels from the image edge.
            int Bottom_X_Start = Convert.ToInt32(ImageWidth - (OutLine_X_Start + OutlineSize.Width));
            int Bottom_Y_Start = Convert.ToInt32(ImageHeight - (OutLine_Y_Start + OutlineSize.Height));

            float DefaultCorner = 90;

            System.Drawing.Bitmap ResultImage = null;

            try
            {
                // Width and Height must be positive, or the Bitmap constructor throws.
                ResultImage = new Bitmap(ImageWidth, ImageHeight, PixelFormat.Format32bppArgb);

               

                //Creating the soild brush to fill the rectangle.
                SolidBrush brush;

                Color ButtonColor;

               

                Graphics g = Graphics.FromImage(ResultImage);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                Rectangle FullImageRec = new Rectangle(0, 0, ImageWidth, ImageHeight);

                SolidBrush BGBrush = new SolidBrush(ImageSetting.BackGroundColor);

                g.FillRectangle(BGBrush, FullImageRec);

                BGBrush.Dispose();


                Rectangle BoundaryTopLeft = new Rectangle(OutLine_X_Start, OutLine_Y_Start, OutlineSize.Width, OutlineSize.Height);
                Rectangle BoundaryTopRight = new Rectangle(Bottom_X_Start, OutLine_Y_Start, OutlineSize.Width, OutlineSize.Height);

                Rectangle BoundaryBottomLeft = new Rectangle(OutLine_X_Start, Bottom_Y_Start, OutlineSize.Width, OutlineSize.Height);
                Rectangle BoundaryBottomRight = new Rectangle(Bottom_X_Start, Bottom_Y_Start, OutlineSize.Width, OutlineSize.Height);


                // The joining rectangle takes OutlineSize.Width (10) as its Y. For a 100 by 40
                // image it spans X 5 to 95 and Y 10 to 30, running from the middle of the top
                // corner boxes to the middle of the bottom ones.
                Rectangle ConnectRectangle = new Rectangle(OutLine_X_Start, OutlineSize.Width, OutLine_X_Start + Bottom_X_Start, Bottom_Y_Start - OutLine_Y_Start);

                GraphicsPath path = new GraphicsPath();


                // Start angles 180, 270, 90 and 360, each with a 90-degree sweep, give the
                // top-left, top-right, bottom-left and bottom-right quarter circles.
                path.AddArc(BoundaryTopLeft, 180, DefaultCorner);
                path.AddArc(BoundaryTopRight, 270, DefaultCorner);
                path.AddRectangle(ConnectRectangle);

                path.AddArc(BoundaryBottomLeft, 90, DefaultCorner);
                path.AddArc(BoundaryBottomRight, 360, DefaultCorner);

                // Without internal fill the shape takes the background colour, so only the border
                // and text stand out.
                if (ImageSetting.ApplyInternalFill)
                    ButtonColor = ImageSetting.BackColor;
                else
                    ButtonColor = ImageSetting.BackGroundColor;

                brush = new SolidBrush(ButtonColor);


                path.CloseAllFigures();

                g.FillPath(brush, path);

                brush.Dispose();

                
                if (ImageSetting.ApplyBorder)
                {
                     Pen OutlinePen = new Pen(ImageSetting.BorderColor, 2);
                 
                     Pen ConnectPen = new Pen(ButtonColor, 4);

                     g.DrawPath(OutlinePen, path);

                     // DrawPath also outlines the joining rectangle, and these 4-pixel lines in
                     // the fill colour paint over its top and bottom edges, which lie inside the
                     // rounded shape. For a 100 by 40 image they run from X 6 to 94 at Y 10 and at
                     // Y 30.
                     g.DrawLine(ConnectPen, ConnectRectangle.Left + 1, ConnectRectangle.Top, ConnectRectangle.Width + (OutLine_X_Start - 1), ConnectRectangle.Top);

                     g.DrawLine(ConnectPen, ConnectRectangle.Left + 1, ConnectRectangle.Bottom, ConnectRectangle.Width + (OutLine_X_Start - 1), ConnectRectangle.Bottom);

                    
                     ConnectPen.Dispose();

                     OutlinePen.Dispose();

                }

                // An empty Text skips drawing. Otherwise the text is centred both ways in the
                // joining rectangle and trimmed with an ellipsis if it does not fit.
                if (ImageSetting.Text.Length > 0)
                {

                    SolidBrush TextBrush = new SolidBrush(ImageSetting.TextColor);

                    StringFormat textFormat = new StringFormat();
                    textFormat.Alignment = StringAlignment.Center;
                    textFormat.Trimming = StringTrimming.EllipsisCharacter;
                    textFormat.LineAlignment = StringAlignment.Center;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    g.DrawString(ImageSetting.Text, ImageSetting.TextFont, TextBrush, ConnectRectangle, textFormat);

                    TextBrush.Dispose();

                    textFormat.Dispose();


                }

  

                g.Dispose();

                path.Dispose();



            }
            catch (Exception ex)
            {
                throw ex;

            }


            return ResultImage;
        }

    }
}
