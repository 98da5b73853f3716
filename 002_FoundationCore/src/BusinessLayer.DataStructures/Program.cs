using System.Runtime.CompilerServices;
using Foundation.Core.BusinessLayer.Utilities;
using SQLite;

namespace Foundation.Core.BusinessLayer.DataStructures
{
    /// <summary>
    /// Program.
    /// </summary>
    [Table(nameof(Program))]
	public class Program
	{
		#region public properties
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the program identifier.
		/// </summary>
		public int ProgramID { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is active.
		/// </summary>
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the is selectable.
		/// </summary>
		public bool IsSelectable { get; set; }

		/// <summary>
		/// Gets or sets the external audio input.
		/// </summary>
		public bool ExtAudioInput { get; set; }

		/// <summary>
		/// Gets or sets the rcu mlx.
		/// </summary>
		public bool RcuMlx { get; set; }

		/// <summary>
		/// Gets or sets the cros enabled left.
		/// </summary>
		public bool CrosEnabledLeft { get; set; }

		/// <summary>
		/// Gets or sets the cros enabled right.
		/// </summary>
		public bool CrosEnabledRight { get; set; }

		/// <summary>
		/// Gets or sets the cros vc available left.
		/// </summary>
		public bool CrosVcAvailableLeft { get; set; }

		/// <summary>
		/// Gets or sets the cros vc available right.
		/// </summary>
		public bool CrosVcAvailableRight { get; set; }

		/// <summary>
		/// Gets or sets the vc available.
		/// </summary>
		public bool VcAvailable { get; set; }

		/// <summary>
		/// Gets or sets the sc available.
		/// </summary>
		public bool ScAvailable { get; set; }

		/// <summary>
		/// Gets or sets the sound control shape.
		/// </summary>
		public int SoundControlShape { get; set; }

		/// <summary>
		/// Gets or sets the tinitus masker vc available.
		/// </summary>
		public bool TinitusMaskerVcAvailable { get; set; }

		/// <summary>
		/// Gets or sets the program name label.
		/// </summary>
		public int ProgramNameLabel { get; set; }

		/// <summary>
		/// Gets or sets the wl phone input.
		/// </summary>
		public bool WlPhoneInput { get; set; }

		/// <summary>
		/// Gets or sets the hi audio shoe.
		/// </summary>
		public bool HiAudioShoe { get; set; }

		/// <summary>
		/// Gets or sets the hi telecoil.
		/// </summary>
		public bool HiTelecoil { get; set; }

		/// <summary>
		/// Gets or sets the eq enable.
		/// </summary>
		public bool EqEnable { get; set; }

		/// <summary>
		/// Gets or sets the vc value left.
		/// </summary>
		public int VcValueLeft { get; set; }

		/// <summary>
		/// Gets or sets the vc value right.
		/// </summary>
		public int VcValueRight { get; set; }

		/// <summary>
		/// Gets or sets the tinnitus value left.
		/// </summary>
		public int TinnitusValueLeft { get; set; }

		/// <summary>
		/// Gets or sets the tinnitus value right.
		/// </summary>
		public int TinnitusValueRight { get; set; }

		/// <summary>
		/// Gets or sets the sc value.
		/// </summary>
		public int ScValue { get; set; }

		/// <summary>
		/// Gets or sets the cross vc value.
		/// </summary>
		public int CrossVcValue { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the program.
        /// </summary>
        public ProgramType ProgramType { get; set; }
		#endregion
	}
}
