using Support;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
namespace TalraLor
{
	public partial class SelectForm :Form
	{
		MainForm main;
		DB_Country db;
		List<int> codes=new List<int>();
		/// <summary>
		/// Lists the countries of the package's country.txt, one "Code;Name" a line.
		/// </summary>
		public SelectForm(MainForm main,DB_Country db)
		{
			InitializeComponent();
			this.main=main;
			this.db=db;
			// ReadAllLines throws when country.txt is missing.
			foreach (string line in File.ReadAllLines(Path.Combine(FileValidator.PackageFolder,"country.txt"))) {
				string[] parts=line.Split(';');
				// A line without exactly one ';' is skipped; a code that is not an integer throws.
				if (parts.Length==2) {
					// codes[i] pairs with list item i, which btnOK_Click relies on.
					this.codes.Add(int.Parse(parts[0],CultureInfo.InvariantCulture));
					this.listCountry.Items.Add(parts[1]);
				}
			}
		}
		void btnOK_Click(object sender,System.EventArgs e)
		{
			// With no country chosen, OK does nothing.
			if (this.listCountry.SelectedIndex<0) {
				return ;
			}
			this.db.Code=this.codes[this.listCountry.SelectedIndex];
			this.db.Name=(string)this.listCountry.SelectedItem;
			this.main.return_selDbForm(this.db);
			Close();
		}
		void SelectForm_FormClosed(object sender,System.Windows.Forms.FormClosedEventArgs e)
		{
			// Runs on every close, by OK or not, so the main window is enabled again.
			this.main.Enabled=true;
		}
	}
}
