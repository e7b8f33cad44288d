// Stand-in for iOS's CoreAnimation CATransform3D, on System.Numerics' Matrix4x4 (row vectors, as
// Core Animation uses them).
using System.Numerics;

namespace CoreAnimation
{
	public struct CATransform3D
	{
		public Matrix4x4 Matrix;

		public static CATransform3D Identity {
			get { return new CATransform3D { Matrix = Matrix4x4.Identity }; }
		}

		/// <summary>
		/// The perspective term.
		/// </summary>
		public float m34 {
			get { return Matrix.M34; }
			set { Matrix.M34 = value; }
		}

		/// <summary>
		/// Rotates by angle radians about the axis (x, y, z) before this transform.
		/// </summary>
		public CATransform3D Rotate (nfloat angle, nfloat x, nfloat y, nfloat z)
		{
			var axis = Vector3.Normalize (new Vector3 ((float)x, (float)y, (float)z));
			return new CATransform3D { Matrix = Matrix4x4.CreateFromAxisAngle (axis, (float)angle) * Matrix };
		}
	}
}
