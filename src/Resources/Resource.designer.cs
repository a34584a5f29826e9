// The Resource class that Xamarin.Android's build generates from Resources/ (aapt's ids), kept here by hand
// since no Xamarin build runs on these machines. Each Id names a view of Resources/layout/Main.axml.
namespace RankingCalculator
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int tennisPlattform = 0x7f050000;
			public const int rankingNumber = 0x7f050001;
			public const int plusButton = 0x7f050002;
			public const int minusButton = 0x7f050003;
			public const int toggleMenWoman = 0x7f050004;
			public const int rankResult = 0x7f050005;
			public const int rankInc = 0x7f050006;
			public const int rankDec = 0x7f050007;
			public const int N1 = 0x7f050008;
			public const int N2 = 0x7f050009;
			public const int N3 = 0x7f05000a;
			public const int N4 = 0x7f05000b;
			public const int R1 = 0x7f05000c;
			public const int R2 = 0x7f05000d;
			public const int R3 = 0x7f05000e;
			public const int R4 = 0x7f05000f;
			public const int R5 = 0x7f050010;
			public const int R6 = 0x7f050011;
			public const int R7 = 0x7f050012;
			public const int R8 = 0x7f050013;
			public const int R9 = 0x7f050014;
			public const int buttonClear = 0x7f050015;
		}

		public partial class Layout
		{
			public const int Main = 0x7f030000;
		}
	}
}
