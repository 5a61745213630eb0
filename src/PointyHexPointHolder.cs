/*
 * Keeps a pointy hex point's X and Y as plain public integers and rebuilds the point from them
 * with ToPoint. Equality and hashing depend only on those two values.
 */
using System;
using Gamelogic.Grids;
using UnityEngine;
public class PointyHexPointHolder
{

#region Properties

  public int X;
  public int Y;
        #endregion

        #region Constructors

        public PointyHexPointHolder(PointyHexPoint point)
        {
            X = point.X;
            Y = point.Y;
        }

        public PointyHexPoint ToPoint()
        {
            return new PointyHexPoint(X,Y);
        }

  #endregion

#region Object overrides
  public override bool Equals(object obj)
  {
    return this.TypeCheck(obj, (other) => X == other.X && Y == other.Y);
  }
  
  public override int GetHashCode()
  {
    // Combines both coordinates with 13 by XOR, so holders with equal X and Y hash alike.
    return 13
    ^ X
    ^ Y;
  }
#endregion Object overrides
}
