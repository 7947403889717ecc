// Stand-in for the fingerprint readers that SolberexUser enrols users on (DigitalPersona U.are.U
// through DPUruNet, and the BioNet reader through BioNetACSLib and SDKSampleCSharp): devices that
// can't be had here. Both report that no reader is attached, and nothing is scanned.
using System.Windows.Forms;

namespace DPUruNet
{
	// A DigitalPersona reader.
	public class Reader
	{
	}
}

namespace DigitalPersona
{
	// The enrolment window of the DigitalPersona reader: none is attached, so it has no reader.
	public class Form_Main : Form
	{
		public DPUruNet.Reader CurrentReader
		{
			get { return null; }
		}

		public object ReturnVal { get; private set; }

		public void Enroll()
		{
		}
	}
}

namespace BioNetACSLib
{
	public static class BioNetACSDLL
	{
		// 0: no BioNet reader is attached.
		public static int _GetDeviceStatus()
		{
			return 0;
		}
	}
}

namespace SDKSampleCSharp
{
	// A scan on the BioNet reader: it hands the three images of a finger to callerOnReturn1.
	public class Scan
	{
		public delegate void OnReturn1(byte[] img1, byte[] img2, byte[] img3);

		public static event OnReturn1 callerOnReturn1;

		// No reader is attached: no images come.
		public void Start()
		{
		}
	}
}
