//共通関数
public static class AliMain {
	//ゼロ埋めの数字文字列（8, 3 → "008"）
	public static string AliNumberString( int value, int digits, int radix = 10 ) {
		// Pads but never truncates: 1234 with 3 digits stays "1234".
		return System.Convert.ToString( value, radix ).PadLeft( digits, '0' );
	}
}
