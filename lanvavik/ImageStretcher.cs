/*
 * Static helpers that build new bitmaps from a source image, either widening or heightening it by
 * repeating a 2-pixel strip at a chosen point, or scaling it by a percentage. A stretched result
 * keeps the parts before and after the stretch point at their original size, so borders and
 * corners are not distorted. Each method that draws returns a new Bitmap that the caller must
 * dispose. FullStretchImage chains the horizontal and vertical stretches.
 */
using System.Drawing;
using System.Drawing.Imaging;


namespace lanvavik
{
	public class ImageStretcher
	{
		public ImageStretcher()
		{
		}

		/// <summary>
		/// Copies the columns left of stretchX unchanged, scales the 2-pixel column strip at
		/// stretchX across the added width (nDestWidth minus the source width), then copies the
		/// columns from stretchX onward shifted right by that amount. Example: for a 100-wide
		/// source, stretchX 50 and nDestWidth 130, columns 0 to 49 stay put, columns 50 and 51 fill
		/// 50 to 79, and columns 50 to 99 land at 80 to 129.
		/// </summary>
		public static Image HorStretchImage(Image srcImage, int nDestWidth, int stretchX)
		{	
			int center=stretchX; //stretch factor
			int stretchSize=2;//2px stretch	    
			//draw image to graphics object
			Bitmap bmTmp = new Bitmap(nDestWidth, srcImage.Height);
			Graphics grTmp = Graphics.FromImage(bmTmp);
			grTmp.FillRectangle(Brushes.Transparent, 0, 0, nDestWidth, srcImage.Height);
			Rectangle srcSect = new Rectangle(0, 0, center, srcImage.Height);
			Rectangle destSect = srcSect;
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);

			//stretch image around spotted pixel
			srcSect = new Rectangle(center, 0, stretchSize, srcImage.Height);
			destSect = new Rectangle(center, 0, nDestWidth - srcImage.Width, srcImage.Height);
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);

			//draw rest of the image
			srcSect = new Rectangle(center, 0, srcImage.Width-center, srcImage.Height);
			destSect = new Rectangle(center+nDestWidth-srcImage.Width, 0, 
				srcSect.Width, srcSect.Height);
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);
			grTmp.Dispose();
			return bmTmp;                    
		}

		public static Image HorStretchImage(Image srcImage, int nDestWidth)
		{
			// Stretches around the horizontal middle of the image.
			return HorStretchImage(srcImage, nDestWidth, srcImage.Width/2);
		}

		/// <summary>
		/// Applies the HorStretchImage scheme to rows: rows above stretchY are kept, the 2-row
		/// strip at stretchY fills the added height, and the remaining rows are shifted down.
		/// </summary>
		public static Image VertStretchImage(Image srcImage, int nDestHeight, int stretchY)
		{
			int			center = stretchY; //stretch factor
			int			stretchSize = 2;//2px stretch
            
			//draw image to graphics object
			Bitmap bmTmp = new Bitmap(srcImage.Width, nDestHeight);
			Graphics grTmp = Graphics.FromImage(bmTmp);
			grTmp.FillRectangle(Brushes.Transparent, 0, 0, srcImage.Width, nDestHeight);			

			Rectangle srcSect = new Rectangle(0, 0, srcImage.Width, center);
			Rectangle destSect = srcSect;
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);

			//stretch image around spotted pixel
			srcSect = new Rectangle(0, center, srcImage.Width, stretchSize);
			destSect = new Rectangle(0, center, srcImage.Width, nDestHeight - srcImage.Height);
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);
			//draw the rest of it			
			srcSect = new Rectangle(0, center, srcImage.Width, srcImage.Height-center);
			destSect = new Rectangle(0, center + nDestHeight-srcImage.Height, 
					srcSect.Width, srcSect.Height);
			grTmp.DrawImage(srcImage, destSect, srcSect, GraphicsUnit.Pixel);

			grTmp.Dispose();
			return bmTmp;
		}

		public static Image VertStretchImage(Image srcImage, int nDestHeight)
		{
			return VertStretchImage(srcImage, nDestHeight, srcImage.Height/2);
		}

		public static Image FullStretchImage(Image image, int nDestWidth, int nDestHeight,
		                                      int nStretchX, int nStretchY)
		{
			// The horizontal pass runs first, so the vertical pass works on the widened image;
			// stretchY still indexes the same rows, because the height is unchanged.
			Image imageHor = HorStretchImage(image, nDestWidth, nStretchX);
			return VertStretchImage(imageHor, nDestHeight, nStretchY);
		}
		
		public static Image FullStretchImage(Image image, int nDestWidth, int nDestHeight)
		{
			return FullStretchImage(image, nDestWidth, nDestHeight, image.Width/2, image.Height/2);
		}

		/// <summary>
		///  Resize image to percentage
		/// </summary>
		/// <param name="image">Original image</param>
		/// <param name="nDestPercent">Dest. percentage</param>
		/// <returns>Dest. image</returns>
		public static Image ResizeImage(Image image, int nDestPercent)
		{
			if(image != null)
			{
				Bitmap bmTmp = new Bitmap(
					image.Width*nDestPercent/100, image.Height*nDestPercent/100);
				Graphics grTmp = Graphics.FromImage(bmTmp);
				grTmp.FillRectangle(Brushes.Transparent, 0, 0, bmTmp.Width, bmTmp.Height);
				Rectangle srcSect = new Rectangle(0, 0, image.Width, image.Height);
				Rectangle destSect = new Rectangle(0, 0, bmTmp.Width, bmTmp.Height);
				grTmp.DrawImage(image, destSect, srcSect, GraphicsUnit.Pixel);                
				grTmp.Dispose();
				return bmTmp;
			}
			return null;
		}
	}
}
