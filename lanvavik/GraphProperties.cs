/*
 * Holds the shared colours, brushes, pens and fonts that the graph parts paint with, all as static
 * fields created once when the class is first used. Color.FromArgb(alpha, base) keeps the base RGB
 * and replaces its alpha, so Alpha 128 makes a colour about half opaque and 255 makes it fully
 * opaque. Fonts are sized in pixels through Form1.GetPX at that moment. Every graph shares these
 * objects, so disposing or changing one affects them all.
 */
using System;
using System.Drawing;

namespace lanvavik
{
    public class GraphProperties
    {
        static StaticLog Log = new StaticLog("GraphProperties 1");
        public static Int32 Alpha = 128; // blending 50%
        /// <summary>
        /// 150 out of 255 is about 59% opacity, used for the toolbar caption colour.
        /// </summary>
        public static Int32 Alpha2 = 150;

        public static Color Image_BgColor = Color.FromArgb(255,Color.FromArgb(233, 238, 255 )); 
        public static Color Caption_Color = Color.FromArgb(Alpha, Color.FromArgb(168, 193, 255));
        public static Color ToolbarCaption_Color = Color.FromArgb(Alpha2, Color.FromArgb(57, 107, 156));
        public static Color Pacer_Color = Color.FromArgb(255, Color.FromArgb(84, 96, 127));
        
        /// <summary>
        /// Fully transparent, so brush2 paints nothing visible; PlotBrush uses the opaque second
        /// colour.
        /// </summary>
        public static Color Plot_BgColor = Color.Transparent;
        public static Color Plot_BgColor2 = Color.FromArgb(255, Color.FromArgb(218, 227, 255));
        public static Color Scatter_Color = Color.FromArgb(255, Color.FromArgb(168, 193, 255)); 
        public static Color ReadOut_Color = Color.FromArgb(71, 102, 142);
 
        /// <summary>
        /// ImageBrush and brush1 are separate brushes of the same opaque colour; GraphScale fills
        /// its background with ImageBrush.
        /// </summary>
        public static SolidBrush ImageBrush = new SolidBrush(Image_BgColor);
        public static Pen GridPen = new Pen(Color.FromArgb(Alpha,Color.FromArgb(255, 255, 255)));
        public static Pen EdgePen = new Pen(Color.FromArgb(Alpha, Color.FromArgb(57, 107, 156)),2);

        public static SolidBrush CaptionBrush = new SolidBrush(Caption_Color);
        public static SolidBrush PacerBrush = new SolidBrush(Pacer_Color);
        public static SolidBrush ToolbarCaptionBrush = new SolidBrush(ToolbarCaption_Color);
        public static SolidBrush brushName = new SolidBrush(Color.White);

        public static SolidBrush brushPacer = new SolidBrush(Color.LightGreen);
       
        public static SolidBrush brushSelectedName = new SolidBrush(Color.White);


        /// <summary>
        /// These initializers call FontManager and Form1.GetPX during type initialization, so a
        /// failure there surfaces as a TypeInitializationException on first use of any member.
        /// </summary>
        public static Font fontInfo = FontManager.CreateFont("Verdana", Form1.GetPX(12), FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font fontCaption = FontManager.CreateFont("Arial", Form1.GetPX(12), FontStyle.Bold, GraphicsUnit.Pixel);
        public static Font font = FontManager.CreateFont("Arial",Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);

        /// <summary>
        /// Half-transparent colour that GraphScale draws its axis numbers with, in the font field.
        /// </summary>
        public static SolidBrush ScaleNumberBrush = new SolidBrush(Color.FromArgb(Alpha, Color.FromArgb(71, 102, 142)));
        public static Font BatteryFont = FontManager.CreateFont("Verdana", Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);

        public static Color MenuColor = Color.FromArgb(194, 213, 229);
        public static SolidBrush MenuBrush = new SolidBrush(MenuColor); 
        public static Color ScaleColor = Color.FromArgb(Alpha, Color.FromArgb(0, 164, 82));
        public static Color GreenZoneColor = Color.FromArgb(Alpha, Color.FromArgb(141, 200, 157));
        public static Color NameColor = Color.FromArgb(Alpha, Color.FromArgb(23, 86, 159));
        public static Color GridColor = Color.FromArgb(Alpha, Color.FromArgb(238, 155, 160));
         
     
        public static SolidBrush InfoBrush2 = new SolidBrush(Color.FromArgb(53, 76, 106)); //  dark    
        public static Color InfoBrushColor = Color.FromArgb(53, 76, 106); //  dark     
        public static SolidBrush InfoBrushShadow = new SolidBrush(Color.White); 
        public static SolidBrush InfoBrush = new SolidBrush(Color.FromArgb(71, 102, 142));
        public static SolidBrush brushReadOut = new SolidBrush(ReadOut_Color);
        public static SolidBrush brush1 = new SolidBrush(Image_BgColor);
        public static SolidBrush brush2 = new SolidBrush(Plot_BgColor);
        public static SolidBrush PlotBrush = new SolidBrush(Plot_BgColor2);
        public static SolidBrush ScatterBrush = new SolidBrush(Scatter_Color);
        public static SolidBrush ImageBrush2 = new SolidBrush(Color.Wheat);
        static StaticLog LogE = new StaticLog("GraphProperties E");
    }
}
