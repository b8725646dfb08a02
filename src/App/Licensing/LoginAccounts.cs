namespace App.Licensing
{
    /// <summary>
    /// Users and Passwords are parallel arrays of length Amount, matched by index.
    /// </summary>
    internal sealed class LoginAccounts
    {
		public int Amount { get; set; }

		public string[] Users { get; set; }

		public string[] Passwords { get; set; }
    }
}
