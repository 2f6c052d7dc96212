/*
 * Declares callback signatures that receive a scanned code or a name.
 */
using MedicalComplex.Config;
using System.Windows;
using RawInput;

namespace PharmacologistTraining
{
	public delegate void ScannerDelegate(string code);

	public delegate void ScannerNameDelegate(string name);
}
