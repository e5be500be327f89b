/*
 * Stores numeric series in fixed-size float arrays and derives a display range for them. Line3D
 * holds one series, Object3D holds several of equal length, and Object3D.AutoScale merges each
 * series' min and max into a start and span with margins that RoundScale can snap to whole steps.
 * Out-of-range reads return 0 and out-of-range writes are ignored.
 */
namespace lanvavik
{
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;

  /// <summary>
  /// Summary description for Object.
  /// </summary>
  public struct Line3D 
  {
    /// <summary>
    /// The struct holds only the array reference, so copies of a Line3D share one Arr; a default
    /// instance has a null Arr and Size 0, so GetVal returns 0.
    /// </summary>
    public int Size;
    public float[] Arr;

    public Line3D(int Sz) 
    {
      Size = 0;
      Arr = null;
      Set(Sz);
    }

    public void Set(int Lng)
    {
      Arr = null;
      Arr = new float[Lng];
      Size = (int)Arr.GetLongLength(0);
      for (int i = 0; i < Size; i++) 
      {
        Arr[i] = 0;
      }
    }

    public void SetVal(int Ind, float Val) 
    {
      if ((Ind >= 0) && (Ind < Size)) 
      {
        Arr[Ind] = Val;
      }
    }

    public float GetVal(int Ind) 
    {
      if ((Ind >= 0) && (Ind < Size)) 
      {
        return Arr[Ind];
      }
      return 0;
    }

    public void AutoScale(ref float Min, ref float Max)
    {
	  Min = 0;
	  Max = 10;
      if ((Arr != null) && (Size > 0))
      {
        Min = Arr[0];
        Max = Arr[0];
        for (int i = 1; i < Size; i++)
        {
          float Val = Arr[i];  
          if (Val > Max) 
          {
            Max = Val;
          }
          if (Val < Min)
          {
            Min = Val;
          }
        }
        // A flat series such as all values 5 would give a zero span, so it is widened to 5..15.
        if (Math.Abs(Max - Min) < 0.01f) {
          Max = Min + 10; 
        }
      }
    }
  }

  public class Object3D 
  {
    public int Size;
    Line3D[] Arr;

    public Object3D() 
    {
    }

    public void Set(int Nmb, int Lng)
    {
      Arr = null;
      Arr = new Line3D[Nmb];
      Size = (int)Arr.GetLongLength(0);
      for (int i = 0; i < Size; i++) 
      {
        Arr[i].Set(Lng);
      }
    }

    public void SetVal(int AInd, int Ind, float Val) 
    {
      if ((AInd >= 0) && (AInd < Size)) 
      {
        Arr[AInd].SetVal(Ind, Val);
      }
    }

    public float GetVal(int AInd, int Ind) 
    {
      if ((AInd >= 0) && (AInd < Size)) 
      {
        return Arr[AInd].GetVal(Ind);
      }
      return 0;
    }

    public int Length(int AInd)
    {
      if ((AInd >= 0) && (AInd < Size)) 
      {
        return Arr[AInd].Size;
      }
      return 0;
    }

    public void AutoScale(ref float Beg, ref float Dim, bool bAncor) 
    {
      float Min = 0;
      float Max = 10;
      Beg = 0;
      Dim = 1;
      if ((Arr != null) && (Size > 0)) 
      {
        Arr[0].AutoScale(ref Min, ref Max);
        for (int i = 1; i < Size; i++) 
        {
          float M = 0;
          float S = 1;
          Arr[i].AutoScale(ref M, ref S);
          if (S > Max) 
          {
            Max = S;
          }
          if (M < Min)
          {
            Min = M;
          }
        }
        Beg = Min;
        Dim = Max - Min;
        if (Max > Min) 
        {
          // Example: Min 2 and Max 12 give Dim 14; unanchored, Beg is 0.6 and the scale runs
          // 0.6..14.6, while anchored it runs 0..16.8.
          Dim = (Max-Min)*1.4f;
          if (bAncor) 
          {
            Beg = 0;
            Dim = (Max)*1.4f;
          }
          else 
          {
            Beg = Min -Dim*0.1f;
          }
        }
      }
    }

    /// <summary>
    /// Integer division rounds Gain up to the next multiple of Base*Grids and always adds one step:
    /// Gain 14, Grids 4, Base 1 gives 3, then 4, then 16, while Gain 16 becomes 20. Beg drops to
    /// the multiple of Base at or below it, so 0.6 becomes 0. A Base or Grids of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public void RoundScale(int Base, int Grids, ref float Beg, ref float Gain) 
    {
      int Rmd = (int)Gain;
      Rmd /= Grids;
      Rmd /= Base;
      Rmd++;
      Rmd*=Base;
      Rmd*=Grids;
      Gain = Rmd;
      int RmdL = (int)Math.Floor(Beg / Base);
      RmdL *= Base;
      Beg = RmdL;
    }
  }
}
