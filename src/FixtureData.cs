/*
 * Stores ready-made round-by-round pairing schedules and hands one out by team count and by how
 * many times each pair of teams meets. Each schedule is a jagged array read as
 * table[round][match][side], where sides 0 and 1 hold the two zero-based team indexes of one
 * match. GetFixtureTable is the only lookup: it packs its two arguments into one integer key and
 * returns the matching static field itself. Any combination without a table makes it throw.
 * Nothing is computed at run time, because every schedule is a literal array built by the static
 * field initializers.
 */
namespace cyberio {
/// <summary>
/// All members are static and the class keeps no per-instance state, so callers use the class name
/// directly. An instance would expose nothing the static members do not.
/// </summary>
public class FixtureData
{

	/// <summary>
	/// Two rows of one match each: row 0 lists 0 before 1 and row 1 lists 1 before 0. This is the
	/// smallest case of the rule the two-leg tables follow, where the later half repeats the
	/// earlier half's pairs with their entries swapped. With only two teams, every row uses both of
	/// them, so the row index is also the count of earlier meetings.
	/// </summary>
	public static int[][][] g_fixturedata2_2 = new int[][][] {
		new int[][] { new int[] { 0, 1 } },
		new int[][] { new int[] { 1, 0 } },
	};

	/// <summary>
	/// This is the only single-leg table: 3 rows of 2 matches. The six possible pairs 0-1, 2-3,
	/// 3-0, 1-2, 2-0 and 1-3 each appear exactly once, and each row names all four teams once, so
	/// no team is ever idle. Order within a pair is not balanced. Teams 1 and 2 are listed first
	/// twice and second once, while teams 0 and 3 are listed first once and second twice. For
	/// example, team 0 is first in row 0 but second in rows 1 and 2.
	/// </summary>
	public static int[][][] g_fixturedata4_1 = new int[][][] {
		new int[][] { new int[] { 0, 1 }, new int[] { 2, 3 } },
		new int[][] { new int[] { 3, 0 }, new int[] { 1, 2 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 1, 3 } },
	};

	/// <summary>
	/// Six rows of 2 matches. Rows 0–2 have the same contents as the single-leg four-team table,
	/// and row r+3 is row r with both entries of every pair swapped. For example, {3,0},{1,2} in
	/// row 1 becomes {0,3},{2,1} in row 4. Each of the 6 pairs therefore appears once in each
	/// order, giving 12 matches. The rows are separate literals, so changing the single-leg table
	/// does not change these rows.
	/// </summary>
	public static int[][][] g_fixturedata4_2 = new int[][][] {
		new int[][] { new int[] { 0, 1 }, new int[] { 2, 3 } },
		new int[][] { new int[] { 3, 0 }, new int[] { 1, 2 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 1, 0 }, new int[] { 3, 2 } },
		new int[][] { new int[] { 0, 3 }, new int[] { 2, 1 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 3, 1 } },
	};

	/// <summary>
	/// This is the only table for an odd team count: 10 rows of 2 matches, so one of the five teams
	/// is absent from every row. Rows 0–4 leave out teams 4, 1, 2, 3 and 0 in that order. Rows 5–9
	/// repeat rows 0–4 with entries swapped (row 1 {3,0},{4,2} becomes row 6 {0,3},{2,4}), so the
	/// same team is absent in rows r and r+5. Each team plays 8 matches and sits out 2. The idle
	/// team is stored nowhere, so a caller must find it as the one index missing from the row.
	/// </summary>
	public static int[][][] g_fixturedata5_2 = new int[][][] {
		new int[][] {new int[] { 0, 1 }, new int[] { 2, 3 } },
		new int[][] {new int[] { 3, 0 }, new int[] { 4, 2 } },
		new int[][] {new int[] { 4, 0 }, new int[] { 1, 3 } },
		new int[][] {new int[] { 0, 2 }, new int[] { 1, 4 } },
		new int[][] {new int[] { 2, 1 }, new int[] { 3, 4 } },
		new int[][] {new int[] { 1, 0 }, new int[] { 3, 2 } },
		new int[][] {new int[] { 0, 3 }, new int[] { 2, 4 } },
		new int[][] {new int[] { 0, 4 }, new int[] { 3, 1 } },
		new int[][] {new int[] { 2, 0 }, new int[] { 4, 1 } },
		new int[][] {new int[] { 1, 2 }, new int[] { 4, 3 } },
	};

	/// <summary>
	/// Fourteen rows of 4 matches, with team 7 paired differently in every row. In rows 0–6, the
	/// pairs without team 7 share one sum modulo 7, and 7's partner p satisfies 2p ≡ that sum. For
	/// example, row 1 has {0,5},{2,3},{4,1}, which all sum to 5, and {6,7}, where 12 ≡ 5. The seven
	/// rows use the sums 0, 5, 2, 4, 6, 1 and 3, all distinct, so each of the 28 pairs appears
	/// once. Rows 7–13 are rows 0–6 with entries swapped, for example row 7
	/// {0,7},{2,5},{4,3},{6,1}.
	/// </summary>
	public static int[][][] g_fixturedata8_2 = new int[][][] {
		new int[][] { new int[] { 7, 0 }, new int[] { 5, 2 }, new int[] { 3, 4 }, new int[] { 1, 6 } },
		new int[][] { new int[] { 0, 5 }, new int[] { 2, 3 }, new int[] { 4, 1 }, new int[] { 6, 7 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 1, 7 } },
		new int[][] { new int[] { 7, 2 }, new int[] { 0, 4 }, new int[] { 5, 6 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 1, 5 }, new int[] { 3, 7 } },
		new int[][] { new int[] { 7, 4 }, new int[] { 2, 6 }, new int[] { 0, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 0, 7 }, new int[] { 2, 5 }, new int[] { 4, 3 }, new int[] { 6, 1 } },
		new int[][] { new int[] { 5, 0 }, new int[] { 3, 2 }, new int[] { 1, 4 }, new int[] { 7, 6 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 7, 1 } },
		new int[][] { new int[] { 2, 7 }, new int[] { 4, 0 }, new int[] { 6, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 5, 1 }, new int[] { 7, 3 } },
		new int[][] { new int[] { 4, 7 }, new int[] { 6, 2 }, new int[] { 1, 0 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 7, 5 } },
	};

	/// <summary>
	/// Twenty-eight rows: the 14 rows of the eight-team two-leg table listed twice, so row r and
	/// row r+14 are equal. Each pair meets four times, twice in each order. For example, 7-0
	/// appears in rows 0 and 14, and 0-7 appears in rows 7 and 21. These rows are their own
	/// literals and do not follow later edits to the two-leg table.
	/// </summary>
	public static int[][][] g_fixturedata8_4 = new int[][][] {
		new int[][] { new int[] { 7, 0 }, new int[] { 5, 2 }, new int[] { 3, 4 }, new int[] { 1, 6 } },
		new int[][] { new int[] { 0, 5 }, new int[] { 2, 3 }, new int[] { 4, 1 }, new int[] { 6, 7 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 1, 7 } },
		new int[][] { new int[] { 7, 2 }, new int[] { 0, 4 }, new int[] { 5, 6 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 1, 5 }, new int[] { 3, 7 } },
		new int[][] { new int[] { 7, 4 }, new int[] { 2, 6 }, new int[] { 0, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 0, 7 }, new int[] { 2, 5 }, new int[] { 4, 3 }, new int[] { 6, 1 } },
		new int[][] { new int[] { 5, 0 }, new int[] { 3, 2 }, new int[] { 1, 4 }, new int[] { 7, 6 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 7, 1 } },
		new int[][] { new int[] { 2, 7 }, new int[] { 4, 0 }, new int[] { 6, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 5, 1 }, new int[] { 7, 3 } },
		new int[][] { new int[] { 4, 7 }, new int[] { 6, 2 }, new int[] { 1, 0 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 7, 0 }, new int[] { 5, 2 }, new int[] { 3, 4 }, new int[] { 1, 6 } },
		new int[][] { new int[] { 0, 5 }, new int[] { 2, 3 }, new int[] { 4, 1 }, new int[] { 6, 7 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 1, 7 } },
		new int[][] { new int[] { 7, 2 }, new int[] { 0, 4 }, new int[] { 5, 6 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 1, 5 }, new int[] { 3, 7 } },
		new int[][] { new int[] { 7, 4 }, new int[] { 2, 6 }, new int[] { 0, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 0, 7 }, new int[] { 2, 5 }, new int[] { 4, 3 }, new int[] { 6, 1 } },
		new int[][] { new int[] { 5, 0 }, new int[] { 3, 2 }, new int[] { 1, 4 }, new int[] { 7, 6 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 7, 1 } },
		new int[][] { new int[] { 2, 7 }, new int[] { 4, 0 }, new int[] { 6, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 5, 1 }, new int[] { 7, 3 } },
		new int[][] { new int[] { 4, 7 }, new int[] { 6, 2 }, new int[] { 1, 0 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 7, 5 } },
	};

	/// <summary>
	/// Eighteen rows of 5 matches, built like the eight-team table but with modulus 9 and team 9 as
	/// the team paired differently each row. Row 0 pairs 9 with 0, and {7,2},{5,4},{3,6},{1,8} each
	/// sum to 9 ≡ 0. Row 1 pairs 8 with 9, because 16 ≡ 7, and its other pairs all sum to 7. Rows
	/// 9–17 mirror rows 0–8 with entries swapped, giving 45 pairs × 2 = 90 matches.
	/// </summary>
	public static int[][][] g_fixturedata10_2 = new int[][][] {
		new int[][] { new int[] { 9, 0 }, new int[] { 7, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 1, 8 } },
		new int[][] { new int[] { 0, 7 }, new int[] { 2, 5 }, new int[] { 4, 3 }, new int[] { 6, 1 }, new int[] { 8, 9 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 7 }, new int[] { 6, 5 }, new int[] { 8, 3 }, new int[] { 1, 9 } },
		new int[][] { new int[] { 9, 2 }, new int[] { 0, 4 }, new int[] { 7, 6 }, new int[] { 5, 8 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 7 }, new int[] { 1, 5 }, new int[] { 3, 9 } },
		new int[][] { new int[] { 9, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 1, 0 }, new int[] { 3, 7 }, new int[] { 5, 9 } },
		new int[][] { new int[] { 9, 6 }, new int[] { 4, 8 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 0, 9 }, new int[] { 2, 7 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 8, 1 } },
		new int[][] { new int[] { 7, 0 }, new int[] { 5, 2 }, new int[] { 3, 4 }, new int[] { 1, 6 }, new int[] { 9, 8 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 7, 4 }, new int[] { 5, 6 }, new int[] { 3, 8 }, new int[] { 9, 1 } },
		new int[][] { new int[] { 2, 9 }, new int[] { 4, 0 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 7, 8 }, new int[] { 5, 1 }, new int[] { 9, 3 } },
		new int[][] { new int[] { 4, 9 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 1 }, new int[] { 7, 3 }, new int[] { 9, 5 } },
		new int[][] { new int[] { 6, 9 }, new int[] { 8, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 9, 7 } },
	};

	/// <summary>
	/// Twenty-two rows of 6 matches. Over rows 0–10, team 11 meets 0, 10, 1, 2, 3, …, 9 in that
	/// order, each once. The other pairs of a row share one sum modulo 11. For example, row 4 pairs
	/// {3,11} with {4,2},{6,0},{8,9},{10,7},{1,5}, all ≡ 6, and 2·3 = 6. Row r+11 is row r with
	/// entries swapped, so row 21 {8,10},{6,1},…,{11,9} mirrors row 10 {10,8},{1,6},…,{9,11}. That
	/// gives 66 pairs × 2 = 132 matches.
	/// </summary>
	public static int[][][] g_fixturedata12_2 = new int[][][] {
		new int[][] { new int[] { 11, 0 }, new int[] { 9, 2 }, new int[] { 7, 4 }, new int[] { 5, 6 }, new int[] { 3, 8 }, new int[] { 1, 10 } },
		new int[][] { new int[] { 0, 9 }, new int[] { 2, 7 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 8, 1 }, new int[] { 10, 11 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 9 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 10, 3 }, new int[] { 1, 11 } },
		new int[][] { new int[] { 11, 2 }, new int[] { 0, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 1, 5 }, new int[] { 3, 11 } },
		new int[][] { new int[] { 11, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 9, 10 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 11 } },
		new int[][] { new int[] { 11, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 9 }, new int[] { 7, 11 } },
		new int[][] { new int[] { 11, 8 }, new int[] { 6, 10 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 0, 11 }, new int[] { 2, 9 }, new int[] { 4, 7 }, new int[] { 6, 5 }, new int[] { 8, 3 }, new int[] { 10, 1 } },
		new int[][] { new int[] { 9, 0 }, new int[] { 7, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 1, 8 }, new int[] { 11, 10 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 9, 4 }, new int[] { 7, 6 }, new int[] { 5, 8 }, new int[] { 3, 10 }, new int[] { 11, 1 } },
		new int[][] { new int[] { 2, 11 }, new int[] { 4, 0 }, new int[] { 6, 9 }, new int[] { 8, 7 }, new int[] { 10, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 1 }, new int[] { 11, 3 } },
		new int[][] { new int[] { 4, 11 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 11, 5 } },
		new int[][] { new int[] { 6, 11 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 1, 0 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 9, 5 }, new int[] { 11, 7 } },
		new int[][] { new int[] { 8, 11 }, new int[] { 10, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 11, 9 } },
	};

	/// <summary>
	/// Twenty-six rows of 7 matches, with team 13 paired differently each row and the other pairs
	/// of a row sharing one sum modulo 13. Row 0 pairs {13,0}, and {11,2},{9,4},…,{1,12} all sum to
	/// 13 ≡ 0. Row 13 is row 0 with entries swapped, and likewise row 25 mirrors row 12. That gives
	/// 91 pairs × 2 = 182 matches.
	/// </summary>
	public static int[][][] g_fixturedata14_2 = new int[][][] {
		new int[][] { new int[] { 13, 0 }, new int[] { 11, 2 }, new int[] { 9, 4 }, new int[] { 7, 6 }, new int[] { 5, 8 }, new int[] { 3, 10 }, new int[] { 1, 12 } },
		new int[][] { new int[] { 0, 11 }, new int[] { 2, 9 }, new int[] { 4, 7 }, new int[] { 6, 5 }, new int[] { 8, 3 }, new int[] { 10, 1 }, new int[] { 12, 13 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 11 }, new int[] { 6, 9 }, new int[] { 8, 7 }, new int[] { 10, 5 }, new int[] { 12, 3 }, new int[] { 1, 13 } },
		new int[][] { new int[] { 13, 2 }, new int[] { 0, 4 }, new int[] { 11, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 12 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 11 }, new int[] { 10, 9 }, new int[] { 12, 7 }, new int[] { 1, 5 }, new int[] { 3, 13 } },
		new int[][] { new int[] { 13, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 11, 10 }, new int[] { 9, 12 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 12, 11 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 13 } },
		new int[][] { new int[] { 13, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 12 }, new int[] { 11, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 12, 2 }, new int[] { 1, 0 }, new int[] { 3, 11 }, new int[] { 5, 9 }, new int[] { 7, 13 } },
		new int[][] { new int[] { 13, 8 }, new int[] { 6, 10 }, new int[] { 4, 12 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 11, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 12, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 11 }, new int[] { 9, 13 } },
		new int[][] { new int[] { 13, 10 }, new int[] { 8, 12 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 12, 10 }, new int[] { 1, 8 }, new int[] { 3, 6 }, new int[] { 5, 4 }, new int[] { 7, 2 }, new int[] { 9, 0 }, new int[] { 11, 13 } },
		new int[][] { new int[] { 0, 13 }, new int[] { 2, 11 }, new int[] { 4, 9 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 10, 3 }, new int[] { 12, 1 } },
		new int[][] { new int[] { 11, 0 }, new int[] { 9, 2 }, new int[] { 7, 4 }, new int[] { 5, 6 }, new int[] { 3, 8 }, new int[] { 1, 10 }, new int[] { 13, 12 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 11, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 12 }, new int[] { 13, 1 } },
		new int[][] { new int[] { 2, 13 }, new int[] { 4, 0 }, new int[] { 6, 11 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 12, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 11, 8 }, new int[] { 9, 10 }, new int[] { 7, 12 }, new int[] { 5, 1 }, new int[] { 13, 3 } },
		new int[][] { new int[] { 4, 13 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 11 }, new int[] { 12, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 11, 12 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 13, 5 } },
		new int[][] { new int[] { 6, 13 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 12, 0 }, new int[] { 1, 11 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 12 }, new int[] { 0, 1 }, new int[] { 11, 3 }, new int[] { 9, 5 }, new int[] { 13, 7 } },
		new int[][] { new int[] { 8, 13 }, new int[] { 10, 6 }, new int[] { 12, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 11 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 12 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 11, 7 }, new int[] { 13, 9 } },
		new int[][] { new int[] { 10, 13 }, new int[] { 12, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 10, 12 }, new int[] { 8, 1 }, new int[] { 6, 3 }, new int[] { 4, 5 }, new int[] { 2, 7 }, new int[] { 0, 9 }, new int[] { 13, 11 } },
	};

	/// <summary>
	/// Thirty rows of 8 matches, with team 15 paired differently each row and the rest of a row
	/// sharing a sum modulo 15. In row 1, {0,13},{2,11},…,{12,1} sum to 13, and {14,15} fits
	/// because 28 ≡ 13. Row r+15 mirrors row r, for example row 29 {12,14},{10,1},… against row 14
	/// {14,12},{1,10},…. That gives 120 pairs × 2 = 240 matches.
	/// </summary>
	public static int[][][] g_fixturedata16_2 = new int[][][] {
		new int[][] { new int[] { 15, 0 }, new int[] { 13, 2 }, new int[] { 11, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 12 }, new int[] { 1, 14 } },
		new int[][] { new int[] { 0, 13 }, new int[] { 2, 11 }, new int[] { 4, 9 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 10, 3 }, new int[] { 12, 1 }, new int[] { 14, 15 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 13 }, new int[] { 6, 11 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 12, 5 }, new int[] { 14, 3 }, new int[] { 1, 15 } },
		new int[][] { new int[] { 15, 2 }, new int[] { 0, 4 }, new int[] { 13, 6 }, new int[] { 11, 8 }, new int[] { 9, 10 }, new int[] { 7, 12 }, new int[] { 5, 14 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 13 }, new int[] { 10, 11 }, new int[] { 12, 9 }, new int[] { 14, 7 }, new int[] { 1, 5 }, new int[] { 3, 15 } },
		new int[][] { new int[] { 15, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 13, 10 }, new int[] { 11, 12 }, new int[] { 9, 14 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 12, 13 }, new int[] { 14, 11 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 15 } },
		new int[][] { new int[] { 15, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 12 }, new int[] { 13, 14 }, new int[] { 11, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 12, 2 }, new int[] { 14, 0 }, new int[] { 1, 13 }, new int[] { 3, 11 }, new int[] { 5, 9 }, new int[] { 7, 15 } },
		new int[][] { new int[] { 15, 8 }, new int[] { 6, 10 }, new int[] { 4, 12 }, new int[] { 2, 14 }, new int[] { 0, 1 }, new int[] { 13, 3 }, new int[] { 11, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 12, 6 }, new int[] { 14, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 13 }, new int[] { 7, 11 }, new int[] { 9, 15 } },
		new int[][] { new int[] { 15, 10 }, new int[] { 8, 12 }, new int[] { 6, 14 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 13, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 12, 10 }, new int[] { 14, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 13 }, new int[] { 11, 15 } },
		new int[][] { new int[] { 15, 12 }, new int[] { 10, 14 }, new int[] { 8, 1 }, new int[] { 6, 3 }, new int[] { 4, 5 }, new int[] { 2, 7 }, new int[] { 0, 9 }, new int[] { 13, 11 } },
		new int[][] { new int[] { 14, 12 }, new int[] { 1, 10 }, new int[] { 3, 8 }, new int[] { 5, 6 }, new int[] { 7, 4 }, new int[] { 9, 2 }, new int[] { 11, 0 }, new int[] { 13, 15 } },
		new int[][] { new int[] { 0, 15 }, new int[] { 2, 13 }, new int[] { 4, 11 }, new int[] { 6, 9 }, new int[] { 8, 7 }, new int[] { 10, 5 }, new int[] { 12, 3 }, new int[] { 14, 1 } },
		new int[][] { new int[] { 13, 0 }, new int[] { 11, 2 }, new int[] { 9, 4 }, new int[] { 7, 6 }, new int[] { 5, 8 }, new int[] { 3, 10 }, new int[] { 1, 12 }, new int[] { 15, 14 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 13, 4 }, new int[] { 11, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 12 }, new int[] { 3, 14 }, new int[] { 15, 1 } },
		new int[][] { new int[] { 2, 15 }, new int[] { 4, 0 }, new int[] { 6, 13 }, new int[] { 8, 11 }, new int[] { 10, 9 }, new int[] { 12, 7 }, new int[] { 14, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 13, 8 }, new int[] { 11, 10 }, new int[] { 9, 12 }, new int[] { 7, 14 }, new int[] { 5, 1 }, new int[] { 15, 3 } },
		new int[][] { new int[] { 4, 15 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 13 }, new int[] { 12, 11 }, new int[] { 14, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 13, 12 }, new int[] { 11, 14 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 15, 5 } },
		new int[][] { new int[] { 6, 15 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 12, 0 }, new int[] { 14, 13 }, new int[] { 1, 11 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 12 }, new int[] { 0, 14 }, new int[] { 13, 1 }, new int[] { 11, 3 }, new int[] { 9, 5 }, new int[] { 15, 7 } },
		new int[][] { new int[] { 8, 15 }, new int[] { 10, 6 }, new int[] { 12, 4 }, new int[] { 14, 2 }, new int[] { 1, 0 }, new int[] { 3, 13 }, new int[] { 5, 11 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 12 }, new int[] { 4, 14 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 13, 5 }, new int[] { 11, 7 }, new int[] { 15, 9 } },
		new int[][] { new int[] { 10, 15 }, new int[] { 12, 8 }, new int[] { 14, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 13 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 10, 12 }, new int[] { 8, 14 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 13, 9 }, new int[] { 15, 11 } },
		new int[][] { new int[] { 12, 15 }, new int[] { 14, 10 }, new int[] { 1, 8 }, new int[] { 3, 6 }, new int[] { 5, 4 }, new int[] { 7, 2 }, new int[] { 9, 0 }, new int[] { 11, 13 } },
		new int[][] { new int[] { 12, 14 }, new int[] { 10, 1 }, new int[] { 8, 3 }, new int[] { 6, 5 }, new int[] { 4, 7 }, new int[] { 2, 9 }, new int[] { 0, 11 }, new int[] { 15, 13 } },
	};

	/// <summary>
	/// Thirty-four rows of 9 matches, with team 17 paired differently each row and a common sum
	/// modulo 17 for the other pairs. Row 2 has {2,0} and {4,15} (19 ≡ 2) among its pairs, and
	/// {1,17} because 2·1 = 2. Row r+17 is row r with entries swapped, so row 17 opens with {0,17}.
	/// That gives 153 pairs × 2 = 306 matches.
	/// </summary>
	public static int[][][] g_fixturedata18_2 = new int[][][] {
		new int[][] { new int[] { 17, 0 }, new int[] { 15, 2 }, new int[] { 13, 4 }, new int[] { 11, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 12 }, new int[] { 3, 14 }, new int[] { 1, 16 } },
		new int[][] { new int[] { 0, 15 }, new int[] { 2, 13 }, new int[] { 4, 11 }, new int[] { 6, 9 }, new int[] { 8, 7 }, new int[] { 10, 5 }, new int[] { 12, 3 }, new int[] { 14, 1 }, new int[] { 16, 17 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 15 }, new int[] { 6, 13 }, new int[] { 8, 11 }, new int[] { 10, 9 }, new int[] { 12, 7 }, new int[] { 14, 5 }, new int[] { 16, 3 }, new int[] { 1, 17 } },
		new int[][] { new int[] { 17, 2 }, new int[] { 0, 4 }, new int[] { 15, 6 }, new int[] { 13, 8 }, new int[] { 11, 10 }, new int[] { 9, 12 }, new int[] { 7, 14 }, new int[] { 5, 16 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 15 }, new int[] { 10, 13 }, new int[] { 12, 11 }, new int[] { 14, 9 }, new int[] { 16, 7 }, new int[] { 1, 5 }, new int[] { 3, 17 } },
		new int[][] { new int[] { 17, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 15, 10 }, new int[] { 13, 12 }, new int[] { 11, 14 }, new int[] { 9, 16 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 12, 15 }, new int[] { 14, 13 }, new int[] { 16, 11 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 17 } },
		new int[][] { new int[] { 17, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 12 }, new int[] { 15, 14 }, new int[] { 13, 16 }, new int[] { 11, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 12, 2 }, new int[] { 14, 0 }, new int[] { 16, 15 }, new int[] { 1, 13 }, new int[] { 3, 11 }, new int[] { 5, 9 }, new int[] { 7, 17 } },
		new int[][] { new int[] { 17, 8 }, new int[] { 6, 10 }, new int[] { 4, 12 }, new int[] { 2, 14 }, new int[] { 0, 16 }, new int[] { 15, 1 }, new int[] { 13, 3 }, new int[] { 11, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 12, 6 }, new int[] { 14, 4 }, new int[] { 16, 2 }, new int[] { 1, 0 }, new int[] { 3, 15 }, new int[] { 5, 13 }, new int[] { 7, 11 }, new int[] { 9, 17 } },
		new int[][] { new int[] { 17, 10 }, new int[] { 8, 12 }, new int[] { 6, 14 }, new int[] { 4, 16 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 15, 5 }, new int[] { 13, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 12, 10 }, new int[] { 14, 8 }, new int[] { 16, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 15 }, new int[] { 9, 13 }, new int[] { 11, 17 } },
		new int[][] { new int[] { 17, 12 }, new int[] { 10, 14 }, new int[] { 8, 16 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 15, 9 }, new int[] { 13, 11 } },
		new int[][] { new int[] { 14, 12 }, new int[] { 16, 10 }, new int[] { 1, 8 }, new int[] { 3, 6 }, new int[] { 5, 4 }, new int[] { 7, 2 }, new int[] { 9, 0 }, new int[] { 11, 15 }, new int[] { 13, 17 } },
		new int[][] { new int[] { 17, 14 }, new int[] { 12, 16 }, new int[] { 10, 1 }, new int[] { 8, 3 }, new int[] { 6, 5 }, new int[] { 4, 7 }, new int[] { 2, 9 }, new int[] { 0, 11 }, new int[] { 15, 13 } },
		new int[][] { new int[] { 16, 14 }, new int[] { 1, 12 }, new int[] { 3, 10 }, new int[] { 5, 8 }, new int[] { 7, 6 }, new int[] { 9, 4 }, new int[] { 11, 2 }, new int[] { 13, 0 }, new int[] { 15, 17 } },
		new int[][] { new int[] { 0, 17 }, new int[] { 2, 15 }, new int[] { 4, 13 }, new int[] { 6, 11 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 12, 5 }, new int[] { 14, 3 }, new int[] { 16, 1 } },
		new int[][] { new int[] { 15, 0 }, new int[] { 13, 2 }, new int[] { 11, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 12 }, new int[] { 1, 14 }, new int[] { 17, 16 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 15, 4 }, new int[] { 13, 6 }, new int[] { 11, 8 }, new int[] { 9, 10 }, new int[] { 7, 12 }, new int[] { 5, 14 }, new int[] { 3, 16 }, new int[] { 17, 1 } },
		new int[][] { new int[] { 2, 17 }, new int[] { 4, 0 }, new int[] { 6, 15 }, new int[] { 8, 13 }, new int[] { 10, 11 }, new int[] { 12, 9 }, new int[] { 14, 7 }, new int[] { 16, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 15, 8 }, new int[] { 13, 10 }, new int[] { 11, 12 }, new int[] { 9, 14 }, new int[] { 7, 16 }, new int[] { 5, 1 }, new int[] { 17, 3 } },
		new int[][] { new int[] { 4, 17 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 15 }, new int[] { 12, 13 }, new int[] { 14, 11 }, new int[] { 16, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 15, 12 }, new int[] { 13, 14 }, new int[] { 11, 16 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 17, 5 } },
		new int[][] { new int[] { 6, 17 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 12, 0 }, new int[] { 14, 15 }, new int[] { 16, 13 }, new int[] { 1, 11 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 12 }, new int[] { 0, 14 }, new int[] { 15, 16 }, new int[] { 13, 1 }, new int[] { 11, 3 }, new int[] { 9, 5 }, new int[] { 17, 7 } },
		new int[][] { new int[] { 8, 17 }, new int[] { 10, 6 }, new int[] { 12, 4 }, new int[] { 14, 2 }, new int[] { 16, 0 }, new int[] { 1, 15 }, new int[] { 3, 13 }, new int[] { 5, 11 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 12 }, new int[] { 4, 14 }, new int[] { 2, 16 }, new int[] { 0, 1 }, new int[] { 15, 3 }, new int[] { 13, 5 }, new int[] { 11, 7 }, new int[] { 17, 9 } },
		new int[][] { new int[] { 10, 17 }, new int[] { 12, 8 }, new int[] { 14, 6 }, new int[] { 16, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 15 }, new int[] { 7, 13 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 10, 12 }, new int[] { 8, 14 }, new int[] { 6, 16 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 15, 7 }, new int[] { 13, 9 }, new int[] { 17, 11 } },
		new int[][] { new int[] { 12, 17 }, new int[] { 14, 10 }, new int[] { 16, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 15 }, new int[] { 11, 13 } },
		new int[][] { new int[] { 12, 14 }, new int[] { 10, 16 }, new int[] { 8, 1 }, new int[] { 6, 3 }, new int[] { 4, 5 }, new int[] { 2, 7 }, new int[] { 0, 9 }, new int[] { 15, 11 }, new int[] { 17, 13 } },
		new int[][] { new int[] { 14, 17 }, new int[] { 16, 12 }, new int[] { 1, 10 }, new int[] { 3, 8 }, new int[] { 5, 6 }, new int[] { 7, 4 }, new int[] { 9, 2 }, new int[] { 11, 0 }, new int[] { 13, 15 } },
		new int[][] { new int[] { 14, 16 }, new int[] { 12, 1 }, new int[] { 10, 3 }, new int[] { 8, 5 }, new int[] { 6, 7 }, new int[] { 4, 9 }, new int[] { 2, 11 }, new int[] { 0, 13 }, new int[] { 17, 15 } },
	};

	/// <summary>
	/// Thirty-eight rows of 10 matches, with team 19 paired differently each row and a common sum
	/// modulo 19 for the rest. Row 3 pairs {19,2} with {0,4}, {17,6} (23 ≡ 4) and others that are
	/// also ≡ 4, since 2·2 = 4. Row r+19 mirrors row r, so row 37 {16,18},{14,1},… swaps row 18
	/// {18,16},{1,14},…. That gives 190 pairs × 2 = 380 matches.
	/// </summary>
	public static int[][][] g_fixturedata20_2 = new int[][][] {
		new int[][] { new int[] { 19, 0 }, new int[] { 17, 2 }, new int[] { 15, 4 }, new int[] { 13, 6 }, new int[] { 11, 8 }, new int[] { 9, 10 }, new int[] { 7, 12 }, new int[] { 5, 14 }, new int[] { 3, 16 }, new int[] { 1, 18 } },
		new int[][] { new int[] { 0, 17 }, new int[] { 2, 15 }, new int[] { 4, 13 }, new int[] { 6, 11 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 12, 5 }, new int[] { 14, 3 }, new int[] { 16, 1 }, new int[] { 18, 19 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 17 }, new int[] { 6, 15 }, new int[] { 8, 13 }, new int[] { 10, 11 }, new int[] { 12, 9 }, new int[] { 14, 7 }, new int[] { 16, 5 }, new int[] { 18, 3 }, new int[] { 1, 19 } },
		new int[][] { new int[] { 19, 2 }, new int[] { 0, 4 }, new int[] { 17, 6 }, new int[] { 15, 8 }, new int[] { 13, 10 }, new int[] { 11, 12 }, new int[] { 9, 14 }, new int[] { 7, 16 }, new int[] { 5, 18 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 17 }, new int[] { 10, 15 }, new int[] { 12, 13 }, new int[] { 14, 11 }, new int[] { 16, 9 }, new int[] { 18, 7 }, new int[] { 1, 5 }, new int[] { 3, 19 } },
		new int[][] { new int[] { 19, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 17, 10 }, new int[] { 15, 12 }, new int[] { 13, 14 }, new int[] { 11, 16 }, new int[] { 9, 18 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 12, 17 }, new int[] { 14, 15 }, new int[] { 16, 13 }, new int[] { 18, 11 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 19 } },
		new int[][] { new int[] { 19, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 12 }, new int[] { 17, 14 }, new int[] { 15, 16 }, new int[] { 13, 18 }, new int[] { 11, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 12, 2 }, new int[] { 14, 0 }, new int[] { 16, 17 }, new int[] { 18, 15 }, new int[] { 1, 13 }, new int[] { 3, 11 }, new int[] { 5, 9 }, new int[] { 7, 19 } },
		new int[][] { new int[] { 19, 8 }, new int[] { 6, 10 }, new int[] { 4, 12 }, new int[] { 2, 14 }, new int[] { 0, 16 }, new int[] { 17, 18 }, new int[] { 15, 1 }, new int[] { 13, 3 }, new int[] { 11, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 12, 6 }, new int[] { 14, 4 }, new int[] { 16, 2 }, new int[] { 18, 0 }, new int[] { 1, 17 }, new int[] { 3, 15 }, new int[] { 5, 13 }, new int[] { 7, 11 }, new int[] { 9, 19 } },
		new int[][] { new int[] { 19, 10 }, new int[] { 8, 12 }, new int[] { 6, 14 }, new int[] { 4, 16 }, new int[] { 2, 18 }, new int[] { 0, 1 }, new int[] { 17, 3 }, new int[] { 15, 5 }, new int[] { 13, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 12, 10 }, new int[] { 14, 8 }, new int[] { 16, 6 }, new int[] { 18, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 17 }, new int[] { 7, 15 }, new int[] { 9, 13 }, new int[] { 11, 19 } },
		new int[][] { new int[] { 19, 12 }, new int[] { 10, 14 }, new int[] { 8, 16 }, new int[] { 6, 18 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 17, 7 }, new int[] { 15, 9 }, new int[] { 13, 11 } },
		new int[][] { new int[] { 14, 12 }, new int[] { 16, 10 }, new int[] { 18, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 17 }, new int[] { 11, 15 }, new int[] { 13, 19 } },
		new int[][] { new int[] { 19, 14 }, new int[] { 12, 16 }, new int[] { 10, 18 }, new int[] { 8, 1 }, new int[] { 6, 3 }, new int[] { 4, 5 }, new int[] { 2, 7 }, new int[] { 0, 9 }, new int[] { 17, 11 }, new int[] { 15, 13 } },
		new int[][] { new int[] { 16, 14 }, new int[] { 18, 12 }, new int[] { 1, 10 }, new int[] { 3, 8 }, new int[] { 5, 6 }, new int[] { 7, 4 }, new int[] { 9, 2 }, new int[] { 11, 0 }, new int[] { 13, 17 }, new int[] { 15, 19 } },
		new int[][] { new int[] { 19, 16 }, new int[] { 14, 18 }, new int[] { 12, 1 }, new int[] { 10, 3 }, new int[] { 8, 5 }, new int[] { 6, 7 }, new int[] { 4, 9 }, new int[] { 2, 11 }, new int[] { 0, 13 }, new int[] { 17, 15 } },
		new int[][] { new int[] { 18, 16 }, new int[] { 1, 14 }, new int[] { 3, 12 }, new int[] { 5, 10 }, new int[] { 7, 8 }, new int[] { 9, 6 }, new int[] { 11, 4 }, new int[] { 13, 2 }, new int[] { 15, 0 }, new int[] { 17, 19 } },
		new int[][] { new int[] { 0, 19 }, new int[] { 2, 17 }, new int[] { 4, 15 }, new int[] { 6, 13 }, new int[] { 8, 11 }, new int[] { 10, 9 }, new int[] { 12, 7 }, new int[] { 14, 5 }, new int[] { 16, 3 }, new int[] { 18, 1 } },
		new int[][] { new int[] { 17, 0 }, new int[] { 15, 2 }, new int[] { 13, 4 }, new int[] { 11, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 12 }, new int[] { 3, 14 }, new int[] { 1, 16 }, new int[] { 19, 18 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 17, 4 }, new int[] { 15, 6 }, new int[] { 13, 8 }, new int[] { 11, 10 }, new int[] { 9, 12 }, new int[] { 7, 14 }, new int[] { 5, 16 }, new int[] { 3, 18 }, new int[] { 19, 1 } },
		new int[][] { new int[] { 2, 19 }, new int[] { 4, 0 }, new int[] { 6, 17 }, new int[] { 8, 15 }, new int[] { 10, 13 }, new int[] { 12, 11 }, new int[] { 14, 9 }, new int[] { 16, 7 }, new int[] { 18, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 17, 8 }, new int[] { 15, 10 }, new int[] { 13, 12 }, new int[] { 11, 14 }, new int[] { 9, 16 }, new int[] { 7, 18 }, new int[] { 5, 1 }, new int[] { 19, 3 } },
		new int[][] { new int[] { 4, 19 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 17 }, new int[] { 12, 15 }, new int[] { 14, 13 }, new int[] { 16, 11 }, new int[] { 18, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 17, 12 }, new int[] { 15, 14 }, new int[] { 13, 16 }, new int[] { 11, 18 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 19, 5 } },
		new int[][] { new int[] { 6, 19 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 12, 0 }, new int[] { 14, 17 }, new int[] { 16, 15 }, new int[] { 18, 13 }, new int[] { 1, 11 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 12 }, new int[] { 0, 14 }, new int[] { 17, 16 }, new int[] { 15, 18 }, new int[] { 13, 1 }, new int[] { 11, 3 }, new int[] { 9, 5 }, new int[] { 19, 7 } },
		new int[][] { new int[] { 8, 19 }, new int[] { 10, 6 }, new int[] { 12, 4 }, new int[] { 14, 2 }, new int[] { 16, 0 }, new int[] { 18, 17 }, new int[] { 1, 15 }, new int[] { 3, 13 }, new int[] { 5, 11 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 12 }, new int[] { 4, 14 }, new int[] { 2, 16 }, new int[] { 0, 18 }, new int[] { 17, 1 }, new int[] { 15, 3 }, new int[] { 13, 5 }, new int[] { 11, 7 }, new int[] { 19, 9 } },
		new int[][] { new int[] { 10, 19 }, new int[] { 12, 8 }, new int[] { 14, 6 }, new int[] { 16, 4 }, new int[] { 18, 2 }, new int[] { 1, 0 }, new int[] { 3, 17 }, new int[] { 5, 15 }, new int[] { 7, 13 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 10, 12 }, new int[] { 8, 14 }, new int[] { 6, 16 }, new int[] { 4, 18 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 17, 5 }, new int[] { 15, 7 }, new int[] { 13, 9 }, new int[] { 19, 11 } },
		new int[][] { new int[] { 12, 19 }, new int[] { 14, 10 }, new int[] { 16, 8 }, new int[] { 18, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 17 }, new int[] { 9, 15 }, new int[] { 11, 13 } },
		new int[][] { new int[] { 12, 14 }, new int[] { 10, 16 }, new int[] { 8, 18 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 17, 9 }, new int[] { 15, 11 }, new int[] { 19, 13 } },
		new int[][] { new int[] { 14, 19 }, new int[] { 16, 12 }, new int[] { 18, 10 }, new int[] { 1, 8 }, new int[] { 3, 6 }, new int[] { 5, 4 }, new int[] { 7, 2 }, new int[] { 9, 0 }, new int[] { 11, 17 }, new int[] { 13, 15 } },
		new int[][] { new int[] { 14, 16 }, new int[] { 12, 18 }, new int[] { 10, 1 }, new int[] { 8, 3 }, new int[] { 6, 5 }, new int[] { 4, 7 }, new int[] { 2, 9 }, new int[] { 0, 11 }, new int[] { 17, 13 }, new int[] { 19, 15 } },
		new int[][] { new int[] { 16, 19 }, new int[] { 18, 14 }, new int[] { 1, 12 }, new int[] { 3, 10 }, new int[] { 5, 8 }, new int[] { 7, 6 }, new int[] { 9, 4 }, new int[] { 11, 2 }, new int[] { 13, 0 }, new int[] { 15, 17 } },
		new int[][] { new int[] { 16, 18 }, new int[] { 14, 1 }, new int[] { 12, 3 }, new int[] { 10, 5 }, new int[] { 8, 7 }, new int[] { 6, 9 }, new int[] { 4, 11 }, new int[] { 2, 13 }, new int[] { 0, 15 }, new int[] { 19, 17 } },
	};

	/// <summary>
	/// This table uses a different layout: team 21 is listed first in every odd row and second in
	/// every even row across all 42 rows. In rows 0–20, team 21 meets c = 11r mod 21, and every
	/// other pair is {c+i, c−i} mod 21 for i = 1..10, with c+i listed first. For example, row 3
	/// gives c = 12: {21,12},{13,11},{14,10},…. Row 21+k mirrors row 20−k, so rows 20 and 21 pair
	/// the same teams ({10,21}, then {21,10}), and row 41 mirrors row 0.
	/// </summary>
	public static int[][][] g_fixturedata22_2 = new int[][][] {
		new int[][] { new int[] { 0, 21 }, new int[] { 1, 20 }, new int[] { 2, 19 }, new int[] { 3, 18 }, new int[] { 4, 17 }, new int[] { 5, 16 }, new int[] { 6, 15 }, new int[] { 7, 14 }, new int[] { 8, 13 }, new int[] { 9, 12 }, new int[] { 10, 11 } },
		new int[][] { new int[] { 21, 11 }, new int[] { 12, 10 }, new int[] { 13, 9 }, new int[] { 14, 8 }, new int[] { 15, 7 }, new int[] { 16, 6 }, new int[] { 17, 5 }, new int[] { 18, 4 }, new int[] { 19, 3 }, new int[] { 20, 2 }, new int[] { 0, 1 } },
		new int[][] { new int[] { 1, 21 }, new int[] { 2, 0 }, new int[] { 3, 20 }, new int[] { 4, 19 }, new int[] { 5, 18 }, new int[] { 6, 17 }, new int[] { 7, 16 }, new int[] { 8, 15 }, new int[] { 9, 14 }, new int[] { 10, 13 }, new int[] { 11, 12 } },
		new int[][] { new int[] { 21, 12 }, new int[] { 13, 11 }, new int[] { 14, 10 }, new int[] { 15, 9 }, new int[] { 16, 8 }, new int[] { 17, 7 }, new int[] { 18, 6 }, new int[] { 19, 5 }, new int[] { 20, 4 }, new int[] { 0, 3 }, new int[] { 1, 2 } },
		new int[][] { new int[] { 2, 21 }, new int[] { 3, 1 }, new int[] { 4, 0 }, new int[] { 5, 20 }, new int[] { 6, 19 }, new int[] { 7, 18 }, new int[] { 8, 17 }, new int[] { 9, 16 }, new int[] { 10, 15 }, new int[] { 11, 14 }, new int[] { 12, 13 } },
		new int[][] { new int[] { 21, 13 }, new int[] { 14, 12 }, new int[] { 15, 11 }, new int[] { 16, 10 }, new int[] { 17, 9 }, new int[] { 18, 8 }, new int[] { 19, 7 }, new int[] { 20, 6 }, new int[] { 0, 5 }, new int[] { 1, 4 }, new int[] { 2, 3 } },
		new int[][] { new int[] { 3, 21 }, new int[] { 4, 2 }, new int[] { 5, 1 }, new int[] { 6, 0 }, new int[] { 7, 20 }, new int[] { 8, 19 }, new int[] { 9, 18 }, new int[] { 10, 17 }, new int[] { 11, 16 }, new int[] { 12, 15 }, new int[] { 13, 14 } },
		new int[][] { new int[] { 21, 14 }, new int[] { 15, 13 }, new int[] { 16, 12 }, new int[] { 17, 11 }, new int[] { 18, 10 }, new int[] { 19, 9 }, new int[] { 20, 8 }, new int[] { 0, 7 }, new int[] { 1, 6 }, new int[] { 2, 5 }, new int[] { 3, 4 } },
		new int[][] { new int[] { 4, 21 }, new int[] { 5, 3 }, new int[] { 6, 2 }, new int[] { 7, 1 }, new int[] { 8, 0 }, new int[] { 9, 20 }, new int[] { 10, 19 }, new int[] { 11, 18 }, new int[] { 12, 17 }, new int[] { 13, 16 }, new int[] { 14, 15 } },
		new int[][] { new int[] { 21, 15 }, new int[] { 16, 14 }, new int[] { 17, 13 }, new int[] { 18, 12 }, new int[] { 19, 11 }, new int[] { 20, 10 }, new int[] { 0, 9 }, new int[] { 1, 8 }, new int[] { 2, 7 }, new int[] { 3, 6 }, new int[] { 4, 5 } },
		new int[][] { new int[] { 5, 21 }, new int[] { 6, 4 }, new int[] { 7, 3 }, new int[] { 8, 2 }, new int[] { 9, 1 }, new int[] { 10, 0 }, new int[] { 11, 20 }, new int[] { 12, 19 }, new int[] { 13, 18 }, new int[] { 14, 17 }, new int[] { 15, 16 } },
		new int[][] { new int[] { 21, 16 }, new int[] { 17, 15 }, new int[] { 18, 14 }, new int[] { 19, 13 }, new int[] { 20, 12 }, new int[] { 0, 11 }, new int[] { 1, 10 }, new int[] { 2, 9 }, new int[] { 3, 8 }, new int[] { 4, 7 }, new int[] { 5, 6 } },
		new int[][] { new int[] { 6, 21 }, new int[] { 7, 5 }, new int[] { 8, 4 }, new int[] { 9, 3 }, new int[] { 10, 2 }, new int[] { 11, 1 }, new int[] { 12, 0 }, new int[] { 13, 20 }, new int[] { 14, 19 }, new int[] { 15, 18 }, new int[] { 16, 17 } },
		new int[][] { new int[] { 21, 17 }, new int[] { 18, 16 }, new int[] { 19, 15 }, new int[] { 20, 14 }, new int[] { 0, 13 }, new int[] { 1, 12 }, new int[] { 2, 11 }, new int[] { 3, 10 }, new int[] { 4, 9 }, new int[] { 5, 8 }, new int[] { 6, 7 } },
		new int[][] { new int[] { 7, 21 }, new int[] { 8, 6 }, new int[] { 9, 5 }, new int[] { 10, 4 }, new int[] { 11, 3 }, new int[] { 12, 2 }, new int[] { 13, 1 }, new int[] { 14, 0 }, new int[] { 15, 20 }, new int[] { 16, 19 }, new int[] { 17, 18 } },
		new int[][] { new int[] { 21, 18 }, new int[] { 19, 17 }, new int[] { 20, 16 }, new int[] { 0, 15 }, new int[] { 1, 14 }, new int[] { 2, 13 }, new int[] { 3, 12 }, new int[] { 4, 11 }, new int[] { 5, 10 }, new int[] { 6, 9 }, new int[] { 7, 8 } },
		new int[][] { new int[] { 8, 21 }, new int[] { 9, 7 }, new int[] { 10, 6 }, new int[] { 11, 5 }, new int[] { 12, 4 }, new int[] { 13, 3 }, new int[] { 14, 2 }, new int[] { 15, 1 }, new int[] { 16, 0 }, new int[] { 17, 20 }, new int[] { 18, 19 } },
		new int[][] { new int[] { 21, 19 }, new int[] { 20, 18 }, new int[] { 0, 17 }, new int[] { 1, 16 }, new int[] { 2, 15 }, new int[] { 3, 14 }, new int[] { 4, 13 }, new int[] { 5, 12 }, new int[] { 6, 11 }, new int[] { 7, 10 }, new int[] { 8, 9 } },
		new int[][] { new int[] { 9, 21 }, new int[] { 10, 8 }, new int[] { 11, 7 }, new int[] { 12, 6 }, new int[] { 13, 5 }, new int[] { 14, 4 }, new int[] { 15, 3 }, new int[] { 16, 2 }, new int[] { 17, 1 }, new int[] { 18, 0 }, new int[] { 19, 20 } },
		new int[][] { new int[] { 21, 20 }, new int[] { 0, 19 }, new int[] { 1, 18 }, new int[] { 2, 17 }, new int[] { 3, 16 }, new int[] { 4, 15 }, new int[] { 5, 14 }, new int[] { 6, 13 }, new int[] { 7, 12 }, new int[] { 8, 11 }, new int[] { 9, 10 } },
		new int[][] { new int[] { 10, 21 }, new int[] { 11, 9 }, new int[] { 12, 8 }, new int[] { 13, 7 }, new int[] { 14, 6 }, new int[] { 15, 5 }, new int[] { 16, 4 }, new int[] { 17, 3 }, new int[] { 18, 2 }, new int[] { 19, 1 }, new int[] { 20, 0 } },
		new int[][] { new int[] { 21, 10 }, new int[] { 9, 11 }, new int[] { 8, 12 }, new int[] { 7, 13 }, new int[] { 6, 14 }, new int[] { 5, 15 }, new int[] { 4, 16 }, new int[] { 3, 17 }, new int[] { 2, 18 }, new int[] { 1, 19 }, new int[] { 0, 20 } },
		new int[][] { new int[] { 20, 21 }, new int[] { 19, 0 }, new int[] { 18, 1 }, new int[] { 17, 2 }, new int[] { 16, 3 }, new int[] { 15, 4 }, new int[] { 14, 5 }, new int[] { 13, 6 }, new int[] { 12, 7 }, new int[] { 11, 8 }, new int[] { 10, 9 } },
		new int[][] { new int[] { 21, 9 }, new int[] { 8, 10 }, new int[] { 7, 11 }, new int[] { 6, 12 }, new int[] { 5, 13 }, new int[] { 4, 14 }, new int[] { 3, 15 }, new int[] { 2, 16 }, new int[] { 1, 17 }, new int[] { 0, 18 }, new int[] { 20, 19 } },
		new int[][] { new int[] { 19, 21 }, new int[] { 18, 20 }, new int[] { 17, 0 }, new int[] { 16, 1 }, new int[] { 15, 2 }, new int[] { 14, 3 }, new int[] { 13, 4 }, new int[] { 12, 5 }, new int[] { 11, 6 }, new int[] { 10, 7 }, new int[] { 9, 8 } },
		new int[][] { new int[] { 21, 8 }, new int[] { 7, 9 }, new int[] { 6, 10 }, new int[] { 5, 11 }, new int[] { 4, 12 }, new int[] { 3, 13 }, new int[] { 2, 14 }, new int[] { 1, 15 }, new int[] { 0, 16 }, new int[] { 20, 17 }, new int[] { 19, 18 } },
		new int[][] { new int[] { 18, 21 }, new int[] { 17, 19 }, new int[] { 16, 20 }, new int[] { 15, 0 }, new int[] { 14, 1 }, new int[] { 13, 2 }, new int[] { 12, 3 }, new int[] { 11, 4 }, new int[] { 10, 5 }, new int[] { 9, 6 }, new int[] { 8, 7 } },
		new int[][] { new int[] { 21, 7 }, new int[] { 6, 8 }, new int[] { 5, 9 }, new int[] { 4, 10 }, new int[] { 3, 11 }, new int[] { 2, 12 }, new int[] { 1, 13 }, new int[] { 0, 14 }, new int[] { 20, 15 }, new int[] { 19, 16 }, new int[] { 18, 17 } },
		new int[][] { new int[] { 17, 21 }, new int[] { 16, 18 }, new int[] { 15, 19 }, new int[] { 14, 20 }, new int[] { 13, 0 }, new int[] { 12, 1 }, new int[] { 11, 2 }, new int[] { 10, 3 }, new int[] { 9, 4 }, new int[] { 8, 5 }, new int[] { 7, 6 } },
		new int[][] { new int[] { 21, 6 }, new int[] { 5, 7 }, new int[] { 4, 8 }, new int[] { 3, 9 }, new int[] { 2, 10 }, new int[] { 1, 11 }, new int[] { 0, 12 }, new int[] { 20, 13 }, new int[] { 19, 14 }, new int[] { 18, 15 }, new int[] { 17, 16 } },
		new int[][] { new int[] { 16, 21 }, new int[] { 15, 17 }, new int[] { 14, 18 }, new int[] { 13, 19 }, new int[] { 12, 20 }, new int[] { 11, 0 }, new int[] { 10, 1 }, new int[] { 9, 2 }, new int[] { 8, 3 }, new int[] { 7, 4 }, new int[] { 6, 5 } },
		new int[][] { new int[] { 21, 5 }, new int[] { 4, 6 }, new int[] { 3, 7 }, new int[] { 2, 8 }, new int[] { 1, 9 }, new int[] { 0, 10 }, new int[] { 20, 11 }, new int[] { 19, 12 }, new int[] { 18, 13 }, new int[] { 17, 14 }, new int[] { 16, 15 } },
		new int[][] { new int[] { 15, 21 }, new int[] { 14, 16 }, new int[] { 13, 17 }, new int[] { 12, 18 }, new int[] { 11, 19 }, new int[] { 10, 20 }, new int[] { 9, 0 }, new int[] { 8, 1 }, new int[] { 7, 2 }, new int[] { 6, 3 }, new int[] { 5, 4 } },
		new int[][] { new int[] { 21, 4 }, new int[] { 3, 5 }, new int[] { 2, 6 }, new int[] { 1, 7 }, new int[] { 0, 8 }, new int[] { 20, 9 }, new int[] { 19, 10 }, new int[] { 18, 11 }, new int[] { 17, 12 }, new int[] { 16, 13 }, new int[] { 15, 14 } },
		new int[][] { new int[] { 14, 21 }, new int[] { 13, 15 }, new int[] { 12, 16 }, new int[] { 11, 17 }, new int[] { 10, 18 }, new int[] { 9, 19 }, new int[] { 8, 20 }, new int[] { 7, 0 }, new int[] { 6, 1 }, new int[] { 5, 2 }, new int[] { 4, 3 } },
		new int[][] { new int[] { 21, 3 }, new int[] { 2, 4 }, new int[] { 1, 5 }, new int[] { 0, 6 }, new int[] { 20, 7 }, new int[] { 19, 8 }, new int[] { 18, 9 }, new int[] { 17, 10 }, new int[] { 16, 11 }, new int[] { 15, 12 }, new int[] { 14, 13 } },
		new int[][] { new int[] { 13, 21 }, new int[] { 12, 14 }, new int[] { 11, 15 }, new int[] { 10, 16 }, new int[] { 9, 17 }, new int[] { 8, 18 }, new int[] { 7, 19 }, new int[] { 6, 20 }, new int[] { 5, 0 }, new int[] { 4, 1 }, new int[] { 3, 2 } },
		new int[][] { new int[] { 21, 2 }, new int[] { 1, 3 }, new int[] { 0, 4 }, new int[] { 20, 5 }, new int[] { 19, 6 }, new int[] { 18, 7 }, new int[] { 17, 8 }, new int[] { 16, 9 }, new int[] { 15, 10 }, new int[] { 14, 11 }, new int[] { 13, 12 } },
		new int[][] { new int[] { 12, 21 }, new int[] { 11, 13 }, new int[] { 10, 14 }, new int[] { 9, 15 }, new int[] { 8, 16 }, new int[] { 7, 17 }, new int[] { 6, 18 }, new int[] { 5, 19 }, new int[] { 4, 20 }, new int[] { 3, 0 }, new int[] { 2, 1 } },
		new int[][] { new int[] { 21, 1 }, new int[] { 0, 2 }, new int[] { 20, 3 }, new int[] { 19, 4 }, new int[] { 18, 5 }, new int[] { 17, 6 }, new int[] { 16, 7 }, new int[] { 15, 8 }, new int[] { 14, 9 }, new int[] { 13, 10 }, new int[] { 12, 11 } },
		new int[][] { new int[] { 11, 21 }, new int[] { 10, 12 }, new int[] { 9, 13 }, new int[] { 8, 14 }, new int[] { 7, 15 }, new int[] { 6, 16 }, new int[] { 5, 17 }, new int[] { 4, 18 }, new int[] { 3, 19 }, new int[] { 2, 20 }, new int[] { 1, 0 } },
		new int[][] { new int[] { 21, 0 }, new int[] { 20, 1 }, new int[] { 19, 2 }, new int[] { 18, 3 }, new int[] { 17, 4 }, new int[] { 16, 5 }, new int[] { 15, 6 }, new int[] { 14, 7 }, new int[] { 13, 8 }, new int[] { 12, 9 }, new int[] { 11, 10 } },
	};

	/// <summary>
	/// Forty-six rows of 12 matches, laid out like the 8- to 20-team tables, with modulus 23 and
	/// team 23 paired differently each row. Row 0 pairs {23,0}, and {21,2},{19,4},…,{1,22} all sum
	/// to 23 ≡ 0. Row 23 is row 0 swapped: {0,23},{2,21},…,{22,1}. This is the largest table, with
	/// indexes 0–23 and 276 pairs × 2 = 552 matches.
	/// </summary>
	public static int[][][] g_fixturedata24_2 = new int[][][] {
		new int[][] { new int[] { 23, 0 }, new int[] { 21, 2 }, new int[] { 19, 4 }, new int[] { 17, 6 }, new int[] { 15, 8 }, new int[] { 13, 10 }, new int[] { 11, 12 }, new int[] { 9, 14 }, new int[] { 7, 16 }, new int[] { 5, 18 }, new int[] { 3, 20 }, new int[] { 1, 22 } },
		new int[][] { new int[] { 0, 21 }, new int[] { 2, 19 }, new int[] { 4, 17 }, new int[] { 6, 15 }, new int[] { 8, 13 }, new int[] { 10, 11 }, new int[] { 12, 9 }, new int[] { 14, 7 }, new int[] { 16, 5 }, new int[] { 18, 3 }, new int[] { 20, 1 }, new int[] { 22, 23 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 21 }, new int[] { 6, 19 }, new int[] { 8, 17 }, new int[] { 10, 15 }, new int[] { 12, 13 }, new int[] { 14, 11 }, new int[] { 16, 9 }, new int[] { 18, 7 }, new int[] { 20, 5 }, new int[] { 22, 3 }, new int[] { 1, 23 } },
		new int[][] { new int[] { 23, 2 }, new int[] { 0, 4 }, new int[] { 21, 6 }, new int[] { 19, 8 }, new int[] { 17, 10 }, new int[] { 15, 12 }, new int[] { 13, 14 }, new int[] { 11, 16 }, new int[] { 9, 18 }, new int[] { 7, 20 }, new int[] { 5, 22 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 21 }, new int[] { 10, 19 }, new int[] { 12, 17 }, new int[] { 14, 15 }, new int[] { 16, 13 }, new int[] { 18, 11 }, new int[] { 20, 9 }, new int[] { 22, 7 }, new int[] { 1, 5 }, new int[] { 3, 23 } },
		new int[][] { new int[] { 23, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 21, 10 }, new int[] { 19, 12 }, new int[] { 17, 14 }, new int[] { 15, 16 }, new int[] { 13, 18 }, new int[] { 11, 20 }, new int[] { 9, 22 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 12, 21 }, new int[] { 14, 19 }, new int[] { 16, 17 }, new int[] { 18, 15 }, new int[] { 20, 13 }, new int[] { 22, 11 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 23 } },
		new int[][] { new int[] { 23, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 12 }, new int[] { 21, 14 }, new int[] { 19, 16 }, new int[] { 17, 18 }, new int[] { 15, 20 }, new int[] { 13, 22 }, new int[] { 11, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 12, 2 }, new int[] { 14, 0 }, new int[] { 16, 21 }, new int[] { 18, 19 }, new int[] { 20, 17 }, new int[] { 22, 15 }, new int[] { 1, 13 }, new int[] { 3, 11 }, new int[] { 5, 9 }, new int[] { 7, 23 } },
		new int[][] { new int[] { 23, 8 }, new int[] { 6, 10 }, new int[] { 4, 12 }, new int[] { 2, 14 }, new int[] { 0, 16 }, new int[] { 21, 18 }, new int[] { 19, 20 }, new int[] { 17, 22 }, new int[] { 15, 1 }, new int[] { 13, 3 }, new int[] { 11, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 12, 6 }, new int[] { 14, 4 }, new int[] { 16, 2 }, new int[] { 18, 0 }, new int[] { 20, 21 }, new int[] { 22, 19 }, new int[] { 1, 17 }, new int[] { 3, 15 }, new int[] { 5, 13 }, new int[] { 7, 11 }, new int[] { 9, 23 } },
		new int[][] { new int[] { 23, 10 }, new int[] { 8, 12 }, new int[] { 6, 14 }, new int[] { 4, 16 }, new int[] { 2, 18 }, new int[] { 0, 20 }, new int[] { 21, 22 }, new int[] { 19, 1 }, new int[] { 17, 3 }, new int[] { 15, 5 }, new int[] { 13, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 12, 10 }, new int[] { 14, 8 }, new int[] { 16, 6 }, new int[] { 18, 4 }, new int[] { 20, 2 }, new int[] { 22, 0 }, new int[] { 1, 21 }, new int[] { 3, 19 }, new int[] { 5, 17 }, new int[] { 7, 15 }, new int[] { 9, 13 }, new int[] { 11, 23 } },
		new int[][] { new int[] { 23, 12 }, new int[] { 10, 14 }, new int[] { 8, 16 }, new int[] { 6, 18 }, new int[] { 4, 20 }, new int[] { 2, 22 }, new int[] { 0, 1 }, new int[] { 21, 3 }, new int[] { 19, 5 }, new int[] { 17, 7 }, new int[] { 15, 9 }, new int[] { 13, 11 } },
		new int[][] { new int[] { 14, 12 }, new int[] { 16, 10 }, new int[] { 18, 8 }, new int[] { 20, 6 }, new int[] { 22, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 21 }, new int[] { 7, 19 }, new int[] { 9, 17 }, new int[] { 11, 15 }, new int[] { 13, 23 } },
		new int[][] { new int[] { 23, 14 }, new int[] { 12, 16 }, new int[] { 10, 18 }, new int[] { 8, 20 }, new int[] { 6, 22 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 21, 7 }, new int[] { 19, 9 }, new int[] { 17, 11 }, new int[] { 15, 13 } },
		new int[][] { new int[] { 16, 14 }, new int[] { 18, 12 }, new int[] { 20, 10 }, new int[] { 22, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 21 }, new int[] { 11, 19 }, new int[] { 13, 17 }, new int[] { 15, 23 } },
		new int[][] { new int[] { 23, 16 }, new int[] { 14, 18 }, new int[] { 12, 20 }, new int[] { 10, 22 }, new int[] { 8, 1 }, new int[] { 6, 3 }, new int[] { 4, 5 }, new int[] { 2, 7 }, new int[] { 0, 9 }, new int[] { 21, 11 }, new int[] { 19, 13 }, new int[] { 17, 15 } },
		new int[][] { new int[] { 18, 16 }, new int[] { 20, 14 }, new int[] { 22, 12 }, new int[] { 1, 10 }, new int[] { 3, 8 }, new int[] { 5, 6 }, new int[] { 7, 4 }, new int[] { 9, 2 }, new int[] { 11, 0 }, new int[] { 13, 21 }, new int[] { 15, 19 }, new int[] { 17, 23 } },
		new int[][] { new int[] { 23, 18 }, new int[] { 16, 20 }, new int[] { 14, 22 }, new int[] { 12, 1 }, new int[] { 10, 3 }, new int[] { 8, 5 }, new int[] { 6, 7 }, new int[] { 4, 9 }, new int[] { 2, 11 }, new int[] { 0, 13 }, new int[] { 21, 15 }, new int[] { 19, 17 } },
		new int[][] { new int[] { 20, 18 }, new int[] { 22, 16 }, new int[] { 1, 14 }, new int[] { 3, 12 }, new int[] { 5, 10 }, new int[] { 7, 8 }, new int[] { 9, 6 }, new int[] { 11, 4 }, new int[] { 13, 2 }, new int[] { 15, 0 }, new int[] { 17, 21 }, new int[] { 19, 23 } },
		new int[][] { new int[] { 23, 20 }, new int[] { 18, 22 }, new int[] { 16, 1 }, new int[] { 14, 3 }, new int[] { 12, 5 }, new int[] { 10, 7 }, new int[] { 8, 9 }, new int[] { 6, 11 }, new int[] { 4, 13 }, new int[] { 2, 15 }, new int[] { 0, 17 }, new int[] { 21, 19 } },
		new int[][] { new int[] { 22, 20 }, new int[] { 1, 18 }, new int[] { 3, 16 }, new int[] { 5, 14 }, new int[] { 7, 12 }, new int[] { 9, 10 }, new int[] { 11, 8 }, new int[] { 13, 6 }, new int[] { 15, 4 }, new int[] { 17, 2 }, new int[] { 19, 0 }, new int[] { 21, 23 } },
		new int[][] { new int[] { 0, 23 }, new int[] { 2, 21 }, new int[] { 4, 19 }, new int[] { 6, 17 }, new int[] { 8, 15 }, new int[] { 10, 13 }, new int[] { 12, 11 }, new int[] { 14, 9 }, new int[] { 16, 7 }, new int[] { 18, 5 }, new int[] { 20, 3 }, new int[] { 22, 1 } },
		new int[][] { new int[] { 21, 0 }, new int[] { 19, 2 }, new int[] { 17, 4 }, new int[] { 15, 6 }, new int[] { 13, 8 }, new int[] { 11, 10 }, new int[] { 9, 12 }, new int[] { 7, 14 }, new int[] { 5, 16 }, new int[] { 3, 18 }, new int[] { 1, 20 }, new int[] { 23, 22 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 21, 4 }, new int[] { 19, 6 }, new int[] { 17, 8 }, new int[] { 15, 10 }, new int[] { 13, 12 }, new int[] { 11, 14 }, new int[] { 9, 16 }, new int[] { 7, 18 }, new int[] { 5, 20 }, new int[] { 3, 22 }, new int[] { 23, 1 } },
		new int[][] { new int[] { 2, 23 }, new int[] { 4, 0 }, new int[] { 6, 21 }, new int[] { 8, 19 }, new int[] { 10, 17 }, new int[] { 12, 15 }, new int[] { 14, 13 }, new int[] { 16, 11 }, new int[] { 18, 9 }, new int[] { 20, 7 }, new int[] { 22, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 21, 8 }, new int[] { 19, 10 }, new int[] { 17, 12 }, new int[] { 15, 14 }, new int[] { 13, 16 }, new int[] { 11, 18 }, new int[] { 9, 20 }, new int[] { 7, 22 }, new int[] { 5, 1 }, new int[] { 23, 3 } },
		new int[][] { new int[] { 4, 23 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 21 }, new int[] { 12, 19 }, new int[] { 14, 17 }, new int[] { 16, 15 }, new int[] { 18, 13 }, new int[] { 20, 11 }, new int[] { 22, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 21, 12 }, new int[] { 19, 14 }, new int[] { 17, 16 }, new int[] { 15, 18 }, new int[] { 13, 20 }, new int[] { 11, 22 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 23, 5 } },
		new int[][] { new int[] { 6, 23 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 12, 0 }, new int[] { 14, 21 }, new int[] { 16, 19 }, new int[] { 18, 17 }, new int[] { 20, 15 }, new int[] { 22, 13 }, new int[] { 1, 11 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 12 }, new int[] { 0, 14 }, new int[] { 21, 16 }, new int[] { 19, 18 }, new int[] { 17, 20 }, new int[] { 15, 22 }, new int[] { 13, 1 }, new int[] { 11, 3 }, new int[] { 9, 5 }, new int[] { 23, 7 } },
		new int[][] { new int[] { 8, 23 }, new int[] { 10, 6 }, new int[] { 12, 4 }, new int[] { 14, 2 }, new int[] { 16, 0 }, new int[] { 18, 21 }, new int[] { 20, 19 }, new int[] { 22, 17 }, new int[] { 1, 15 }, new int[] { 3, 13 }, new int[] { 5, 11 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 12 }, new int[] { 4, 14 }, new int[] { 2, 16 }, new int[] { 0, 18 }, new int[] { 21, 20 }, new int[] { 19, 22 }, new int[] { 17, 1 }, new int[] { 15, 3 }, new int[] { 13, 5 }, new int[] { 11, 7 }, new int[] { 23, 9 } },
		new int[][] { new int[] { 10, 23 }, new int[] { 12, 8 }, new int[] { 14, 6 }, new int[] { 16, 4 }, new int[] { 18, 2 }, new int[] { 20, 0 }, new int[] { 22, 21 }, new int[] { 1, 19 }, new int[] { 3, 17 }, new int[] { 5, 15 }, new int[] { 7, 13 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 10, 12 }, new int[] { 8, 14 }, new int[] { 6, 16 }, new int[] { 4, 18 }, new int[] { 2, 20 }, new int[] { 0, 22 }, new int[] { 21, 1 }, new int[] { 19, 3 }, new int[] { 17, 5 }, new int[] { 15, 7 }, new int[] { 13, 9 }, new int[] { 23, 11 } },
		new int[][] { new int[] { 12, 23 }, new int[] { 14, 10 }, new int[] { 16, 8 }, new int[] { 18, 6 }, new int[] { 20, 4 }, new int[] { 22, 2 }, new int[] { 1, 0 }, new int[] { 3, 21 }, new int[] { 5, 19 }, new int[] { 7, 17 }, new int[] { 9, 15 }, new int[] { 11, 13 } },
		new int[][] { new int[] { 12, 14 }, new int[] { 10, 16 }, new int[] { 8, 18 }, new int[] { 6, 20 }, new int[] { 4, 22 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 21, 5 }, new int[] { 19, 7 }, new int[] { 17, 9 }, new int[] { 15, 11 }, new int[] { 23, 13 } },
		new int[][] { new int[] { 14, 23 }, new int[] { 16, 12 }, new int[] { 18, 10 }, new int[] { 20, 8 }, new int[] { 22, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 21 }, new int[] { 9, 19 }, new int[] { 11, 17 }, new int[] { 13, 15 } },
		new int[][] { new int[] { 14, 16 }, new int[] { 12, 18 }, new int[] { 10, 20 }, new int[] { 8, 22 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 21, 9 }, new int[] { 19, 11 }, new int[] { 17, 13 }, new int[] { 23, 15 } },
		new int[][] { new int[] { 16, 23 }, new int[] { 18, 14 }, new int[] { 20, 12 }, new int[] { 22, 10 }, new int[] { 1, 8 }, new int[] { 3, 6 }, new int[] { 5, 4 }, new int[] { 7, 2 }, new int[] { 9, 0 }, new int[] { 11, 21 }, new int[] { 13, 19 }, new int[] { 15, 17 } },
		new int[][] { new int[] { 16, 18 }, new int[] { 14, 20 }, new int[] { 12, 22 }, new int[] { 10, 1 }, new int[] { 8, 3 }, new int[] { 6, 5 }, new int[] { 4, 7 }, new int[] { 2, 9 }, new int[] { 0, 11 }, new int[] { 21, 13 }, new int[] { 19, 15 }, new int[] { 23, 17 } },
		new int[][] { new int[] { 18, 23 }, new int[] { 20, 16 }, new int[] { 22, 14 }, new int[] { 1, 12 }, new int[] { 3, 10 }, new int[] { 5, 8 }, new int[] { 7, 6 }, new int[] { 9, 4 }, new int[] { 11, 2 }, new int[] { 13, 0 }, new int[] { 15, 21 }, new int[] { 17, 19 } },
		new int[][] { new int[] { 18, 20 }, new int[] { 16, 22 }, new int[] { 14, 1 }, new int[] { 12, 3 }, new int[] { 10, 5 }, new int[] { 8, 7 }, new int[] { 6, 9 }, new int[] { 4, 11 }, new int[] { 2, 13 }, new int[] { 0, 15 }, new int[] { 21, 17 }, new int[] { 23, 19 } },
		new int[][] { new int[] { 20, 23 }, new int[] { 22, 18 }, new int[] { 1, 16 }, new int[] { 3, 14 }, new int[] { 5, 12 }, new int[] { 7, 10 }, new int[] { 9, 8 }, new int[] { 11, 6 }, new int[] { 13, 4 }, new int[] { 15, 2 }, new int[] { 17, 0 }, new int[] { 19, 21 } },
		new int[][] { new int[] { 20, 22 }, new int[] { 18, 1 }, new int[] { 16, 3 }, new int[] { 14, 5 }, new int[] { 12, 7 }, new int[] { 10, 9 }, new int[] { 8, 11 }, new int[] { 6, 13 }, new int[] { 4, 15 }, new int[] { 2, 17 }, new int[] { 0, 19 }, new int[] { 23, 21 } },
	};

	/// <summary>
	/// Twenty-seven rows of 5 matches. Rows 0–17 equal the ten-team two-leg table, and rows 18–26
	/// repeat rows 0–8 unchanged. Each pair therefore meets three times, twice in its row 0–8 order
	/// and once reversed. For example, 9-0 appears in rows 0 and 18, and 0-9 appears in row 9. The
	/// blank lines between rows only group the source text; indexing runs straight through all 27
	/// rows.
	/// </summary>
	public static int[][][] g_fixturedata10_3 = new int[][][]{
		new int[][] { new int[]{9,0}, new int[]{7,2}, new int[]{5,4}, new int[]{3,6}, new int[]{1,8} },
		new int[][] { new int[]{0,7}, new int[]{2,5}, new int[]{4,3}, new int[]{6,1}, new int[]{8,9} },
		new int[][] { new int[]{2,0}, new int[]{4,7}, new int[]{6,5}, new int[]{8,3}, new int[]{1,9} },

		new int[][] { new int[]{9,2}, new int[]{0,4}, new int[]{7,6}, new int[]{5,8}, new int[]{3,1} },
		new int[][] { new int[]{4,2}, new int[]{6,0}, new int[]{8,7}, new int[]{1,5}, new int[]{3,9} },

		new int[][] { new int[]{9,4}, new int[]{2,6}, new int[]{0,8}, new int[]{7,1}, new int[]{5,3} },
		new int[][] { new int[]{6,4}, new int[]{8,2}, new int[]{1,0}, new int[]{3,7}, new int[]{5,9} },

		new int[][] { new int[]{9,6}, new int[]{4,8}, new int[]{2,1}, new int[]{0,3}, new int[]{7,5} },
		new int[][] { new int[]{8,6}, new int[]{1,4}, new int[]{3,2}, new int[]{5,0}, new int[]{7,9} },

		new int[][] { new int[]{0,9}, new int[]{2,7}, new int[]{4,5}, new int[]{6,3}, new int[]{8,1} },
		new int[][] { new int[]{7,0}, new int[]{5,2}, new int[]{3,4}, new int[]{1,6}, new int[]{9,8} },
		new int[][] { new int[]{0,2}, new int[]{7,4}, new int[]{5,6}, new int[]{3,8}, new int[]{9,1} },

		new int[][] { new int[]{2,9}, new int[]{4,0}, new int[]{6,7}, new int[]{8,5}, new int[]{1,3} },
		new int[][] { new int[]{2,4}, new int[]{0,6}, new int[]{7,8}, new int[]{5,1}, new int[]{9,3} },

		new int[][] { new int[]{4,9}, new int[]{6,2}, new int[]{8,0}, new int[]{1,7}, new int[]{3,5} },
		new int[][] { new int[]{4,6}, new int[]{2,8}, new int[]{0,1}, new int[]{7,3}, new int[]{9,5} },

		new int[][] { new int[]{6,9}, new int[]{8,4}, new int[]{1,2}, new int[]{3,0}, new int[]{5,7} },
		new int[][] { new int[]{6,8}, new int[]{4,1}, new int[]{2,3}, new int[]{0,5}, new int[]{9,7} },

		new int[][] { new int[]{9,0}, new int[]{7,2}, new int[]{5,4}, new int[]{3,6}, new int[]{1,8} },
		new int[][] { new int[]{0,7}, new int[]{2,5}, new int[]{4,3}, new int[]{6,1}, new int[]{8,9} },
		new int[][] { new int[]{2,0}, new int[]{4,7}, new int[]{6,5}, new int[]{8,3}, new int[]{1,9} },

		new int[][] { new int[]{9,2}, new int[]{0,4}, new int[]{7,6}, new int[]{5,8}, new int[]{3,1} },
		new int[][] { new int[]{4,2}, new int[]{6,0}, new int[]{8,7}, new int[]{1,5}, new int[]{3,9} },

		new int[][] { new int[]{9,4}, new int[]{2,6}, new int[]{0,8}, new int[]{7,1}, new int[]{5,3} },
		new int[][] { new int[]{6,4}, new int[]{8,2}, new int[]{1,0}, new int[]{3,7}, new int[]{5,9} },

		new int[][] { new int[]{9,6}, new int[]{4,8}, new int[]{2,1}, new int[]{0,3}, new int[]{7,5} },
		new int[][] { new int[]{8,6}, new int[]{1,4}, new int[]{3,2}, new int[]{5,0}, new int[]{7,9} }
	};

	/// <summary>
	/// Thirty-three rows of 6 matches. Rows 0–21 equal the twelve-team two-leg table, and rows
	/// 22–32 repeat rows 0–10 unchanged. Each of the 66 pairs meets three times, twice in its
	/// first-half order and once swapped. For example, {11,0} appears in rows 0 and 22, and {0,11}
	/// appears in row 11. That gives 198 matches.
	/// </summary>
	public static int[][][] g_fixturedata12_3 = new int[][][] {
		new int[][] { new int[] { 11, 0 }, new int[] { 9, 2 }, new int[] { 7, 4 }, new int[] { 5, 6 }, new int[] { 3, 8 }, new int[] { 1, 10 } },
		new int[][] { new int[] { 0, 9 }, new int[] { 2, 7 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 8, 1 }, new int[] { 10, 11 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 9 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 10, 3 }, new int[] { 1, 11 } },
		new int[][] { new int[] { 11, 2 }, new int[] { 0, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 1, 5 }, new int[] { 3, 11 } },
		new int[][] { new int[] { 11, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 9, 10 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 11 } },
		new int[][] { new int[] { 11, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 9 }, new int[] { 7, 11 } },
		new int[][] { new int[] { 11, 8 }, new int[] { 6, 10 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 11 } },
		new int[][] { new int[] { 0, 11 }, new int[] { 2, 9 }, new int[] { 4, 7 }, new int[] { 6, 5 }, new int[] { 8, 3 }, new int[] { 10, 1 } },
		new int[][] { new int[] { 9, 0 }, new int[] { 7, 2 }, new int[] { 5, 4 }, new int[] { 3, 6 }, new int[] { 1, 8 }, new int[] { 11, 10 } },
		new int[][] { new int[] { 0, 2 }, new int[] { 9, 4 }, new int[] { 7, 6 }, new int[] { 5, 8 }, new int[] { 3, 10 }, new int[] { 11, 1 } },
		new int[][] { new int[] { 2, 11 }, new int[] { 4, 0 }, new int[] { 6, 9 }, new int[] { 8, 7 }, new int[] { 10, 5 }, new int[] { 1, 3 } },
		new int[][] { new int[] { 2, 4 }, new int[] { 0, 6 }, new int[] { 9, 8 }, new int[] { 7, 10 }, new int[] { 5, 1 }, new int[] { 11, 3 } },
		new int[][] { new int[] { 4, 11 }, new int[] { 6, 2 }, new int[] { 8, 0 }, new int[] { 10, 9 }, new int[] { 1, 7 }, new int[] { 3, 5 } },
		new int[][] { new int[] { 4, 6 }, new int[] { 2, 8 }, new int[] { 0, 10 }, new int[] { 9, 1 }, new int[] { 7, 3 }, new int[] { 11, 5 } },
		new int[][] { new int[] { 6, 11 }, new int[] { 8, 4 }, new int[] { 10, 2 }, new int[] { 1, 0 }, new int[] { 3, 9 }, new int[] { 5, 7 } },
		new int[][] { new int[] { 6, 8 }, new int[] { 4, 10 }, new int[] { 2, 1 }, new int[] { 0, 3 }, new int[] { 9, 5 }, new int[] { 11, 7 } },
		new int[][] { new int[] { 8, 11 }, new int[] { 10, 6 }, new int[] { 1, 4 }, new int[] { 3, 2 }, new int[] { 5, 0 }, new int[] { 7, 9 } },
		new int[][] { new int[] { 8, 10 }, new int[] { 6, 1 }, new int[] { 4, 3 }, new int[] { 2, 5 }, new int[] { 0, 7 }, new int[] { 11, 9 } },
		new int[][] { new int[] { 11, 0 }, new int[] { 9, 2 }, new int[] { 7, 4 }, new int[] { 5, 6 }, new int[] { 3, 8 }, new int[] { 1, 10 } },
		new int[][] { new int[] { 0, 9 }, new int[] { 2, 7 }, new int[] { 4, 5 }, new int[] { 6, 3 }, new int[] { 8, 1 }, new int[] { 10, 11 } },
		new int[][] { new int[] { 2, 0 }, new int[] { 4, 9 }, new int[] { 6, 7 }, new int[] { 8, 5 }, new int[] { 10, 3 }, new int[] { 1, 11 } },
		new int[][] { new int[] { 11, 2 }, new int[] { 0, 4 }, new int[] { 9, 6 }, new int[] { 7, 8 }, new int[] { 5, 10 }, new int[] { 3, 1 } },
		new int[][] { new int[] { 4, 2 }, new int[] { 6, 0 }, new int[] { 8, 9 }, new int[] { 10, 7 }, new int[] { 1, 5 }, new int[] { 3, 11 } },
		new int[][] { new int[] { 11, 4 }, new int[] { 2, 6 }, new int[] { 0, 8 }, new int[] { 9, 10 }, new int[] { 7, 1 }, new int[] { 5, 3 } },
		new int[][] { new int[] { 6, 4 }, new int[] { 8, 2 }, new int[] { 10, 0 }, new int[] { 1, 9 }, new int[] { 3, 7 }, new int[] { 5, 11 } },
		new int[][] { new int[] { 11, 6 }, new int[] { 4, 8 }, new int[] { 2, 10 }, new int[] { 0, 1 }, new int[] { 9, 3 }, new int[] { 7, 5 } },
		new int[][] { new int[] { 8, 6 }, new int[] { 10, 4 }, new int[] { 1, 2 }, new int[] { 3, 0 }, new int[] { 5, 9 }, new int[] { 7, 11 } },
		new int[][] { new int[] { 11, 8 }, new int[] { 6, 10 }, new int[] { 4, 1 }, new int[] { 2, 3 }, new int[] { 0, 5 }, new int[] { 9, 7 } },
		new int[][] { new int[] { 10, 8 }, new int[] { 1, 6 }, new int[] { 3, 4 }, new int[] { 5, 2 }, new int[] { 7, 0 }, new int[] { 9, 11 } },
	};

	/// <summary>
	/// Thirty-six rows of 5 matches: the 18 rows of the ten-team two-leg table written out twice,
	/// so row r equals row r+18. Each pair meets twice in each order, for example 9-0 in rows 0 and
	/// 18, and 0-9 in rows 9 and 27. The first 27 rows match the ten-team three-leg table, and the
	/// last 9 repeat that table's rows 9–17. As there, the blank lines do not affect indexing.
	/// </summary>
	public static int[][][] g_fixturedata10_4 = new int[][][]{
		new int[][] { new int[]{9,0}, new int[]{7,2}, new int[]{5,4}, new int[]{3,6}, new int[]{1,8} },
		new int[][] { new int[]{0,7}, new int[]{2,5}, new int[]{4,3}, new int[]{6,1}, new int[]{8,9} },
		new int[][] { new int[]{2,0}, new int[]{4,7}, new int[]{6,5}, new int[]{8,3}, new int[]{1,9} },

		new int[][] { new int[]{9,2}, new int[]{0,4}, new int[]{7,6}, new int[]{5,8}, new int[]{3,1} },
		new int[][] { new int[]{4,2}, new int[]{6,0}, new int[]{8,7}, new int[]{1,5}, new int[]{3,9} },

		new int[][] { new int[]{9,4}, new int[]{2,6}, new int[]{0,8}, new int[]{7,1}, new int[]{5,3} },
		new int[][] { new int[]{6,4}, new int[]{8,2}, new int[]{1,0}, new int[]{3,7}, new int[]{5,9} },

		new int[][] { new int[]{9,6}, new int[]{4,8}, new int[]{2,1}, new int[]{0,3}, new int[]{7,5} },
		new int[][] { new int[]{8,6}, new int[]{1,4}, new int[]{3,2}, new int[]{5,0}, new int[]{7,9} },

		new int[][] { new int[]{0,9}, new int[]{2,7}, new int[]{4,5}, new int[]{6,3}, new int[]{8,1} },
		new int[][] { new int[]{7,0}, new int[]{5,2}, new int[]{3,4}, new int[]{1,6}, new int[]{9,8} },
		new int[][] { new int[]{0,2}, new int[]{7,4}, new int[]{5,6}, new int[]{3,8}, new int[]{9,1} },

		new int[][] { new int[]{2,9}, new int[]{4,0}, new int[]{6,7}, new int[]{8,5}, new int[]{1,3} },
		new int[][] { new int[]{2,4}, new int[]{0,6}, new int[]{7,8}, new int[]{5,1}, new int[]{9,3} },

		new int[][] { new int[]{4,9}, new int[]{6,2}, new int[]{8,0}, new int[]{1,7}, new int[]{3,5} },
		new int[][] { new int[]{4,6}, new int[]{2,8}, new int[]{0,1}, new int[]{7,3}, new int[]{9,5} },

		new int[][] { new int[]{6,9}, new int[]{8,4}, new int[]{1,2}, new int[]{3,0}, new int[]{5,7} },
		new int[][] { new int[]{6,8}, new int[]{4,1}, new int[]{2,3}, new int[]{0,5}, new int[]{9,7} },

		new int[][] { new int[]{9,0}, new int[]{7,2}, new int[]{5,4}, new int[]{3,6}, new int[]{1,8} },
		new int[][] { new int[]{0,7}, new int[]{2,5}, new int[]{4,3}, new int[]{6,1}, new int[]{8,9} },
		new int[][] { new int[]{2,0}, new int[]{4,7}, new int[]{6,5}, new int[]{8,3}, new int[]{1,9} },

		new int[][] { new int[]{9,2}, new int[]{0,4}, new int[]{7,6}, new int[]{5,8}, new int[]{3,1} },
		new int[][] { new int[]{4,2}, new int[]{6,0}, new int[]{8,7}, new int[]{1,5}, new int[]{3,9} },

		new int[][] { new int[]{9,4}, new int[]{2,6}, new int[]{0,8}, new int[]{7,1}, new int[]{5,3} },
		new int[][] { new int[]{6,4}, new int[]{8,2}, new int[]{1,0}, new int[]{3,7}, new int[]{5,9} },

		new int[][] { new int[]{9,6}, new int[]{4,8}, new int[]{2,1}, new int[]{0,3}, new int[]{7,5} },
		new int[][] { new int[]{8,6}, new int[]{1,4}, new int[]{3,2}, new int[]{5,0}, new int[]{7,9} },

		new int[][] { new int[]{0,9}, new int[]{2,7}, new int[]{4,5}, new int[]{6,3}, new int[]{8,1} },
		new int[][] { new int[]{7,0}, new int[]{5,2}, new int[]{3,4}, new int[]{1,6}, new int[]{9,8} },
		new int[][] { new int[]{0,2}, new int[]{7,4}, new int[]{5,6}, new int[]{3,8}, new int[]{9,1} },

		new int[][] { new int[]{2,9}, new int[]{4,0}, new int[]{6,7}, new int[]{8,5}, new int[]{1,3} },
		new int[][] { new int[]{2,4}, new int[]{0,6}, new int[]{7,8}, new int[]{5,1}, new int[]{9,3} },

		new int[][] { new int[]{4,9}, new int[]{6,2}, new int[]{8,0}, new int[]{1,7}, new int[]{3,5} },
		new int[][] { new int[]{4,6}, new int[]{2,8}, new int[]{0,1}, new int[]{7,3}, new int[]{9,5} },

		new int[][] { new int[]{6,9}, new int[]{8,4}, new int[]{1,2}, new int[]{3,0}, new int[]{5,7} },
		new int[][] { new int[]{6,8}, new int[]{4,1}, new int[]{2,3}, new int[]{0,5}, new int[]{9,7} }
	};

	/// <summary>
	/// The table for that many teams meeting legs times each, e.g. 10 and 2 give
	/// g_fixturedata10_2.
	/// </summary>
	public static int[][][] GetFixtureTable(int numTeams, int legs)
	{
		// The key is numTeams·100 + legs, so 10 teams and 3 legs become 1003. Keys stay distinct
		// only while legs is 0–99: 9 teams with 102 legs also yield 1002 and reach the ten-team
		// two-leg case. The key ignores nothing else, so a request is served only if the key
		// matches a case exactly. The returned array is the static field's own instance, shared by
		// every caller, so a change written through it shows up in all later lookups.
		switch (numTeams * 100 + legs)
		{
			// 2·100 + 2 = 202. The table has 2 rows of one match each. Two teams with one leg
			// gives 201, which has no case and reaches the default branch.
			case 202: return g_fixturedata2_2;
			// 401 is the only key with legs = 1, so a single-leg request for any other team count
			// throws. The caller gets 3 rows of 2 matches; table.Length = 3 is the usable round
			// count.
			case 401: return g_fixturedata4_1;
			// 402 returns 6 rows of 2 matches. The first three rows have the same contents as the
			// 401 table but belong to a separate array, so a change made through one returned
			// reference leaves the other table as it was.
			case 402: return g_fixturedata4_2;
			// 502 is the only key for an odd team count. Each of the 10 rows holds 2 matches,
			// which is what numTeams / 2 gives under C# integer division (5 / 2 = 2). Finding the
			// idle team in a row falls to the caller.
			case 502: return g_fixturedata5_2;
			// 802 returns 14 rows of 4 matches, which is (8 − 1)·2 rounds. The team indexes run
			// 0–7, so they can index an eight-element team array directly.
			case 802: return g_fixturedata8_2;
			// 804 returns 28 rows of 4 matches, twice the 802 row count. Eight teams with 3 legs
			// gives 803, which has no case and throws.
			case 804: return g_fixturedata8_4;
			// 1002 returns 18 rows of 5 matches, which is (10 − 1)·2 rounds and 90 matches in
			// total. Indexes run 0–9.
			case 1002: return g_fixturedata10_2;
			// 1003 is one of only two three-leg keys, the other being 1203. It returns 27 rows,
			// which is (10 − 1)·3, and 135 matches in total.
			case 1003: return g_fixturedata10_3;
			// 1004 returns 36 rows of 5 matches, which is (10 − 1)·4. Ten teams is the only count
			// with 2-, 3- and 4-leg tables; any other leg count for ten teams throws.
			case 1004: return g_fixturedata10_4;
			// 1202 returns 22 rows of 6 matches, which is (12 − 1)·2. Indexes run 0–11.
			case 1202: return g_fixturedata12_2;
			// 1203 returns 33 rows of 6 matches, which is (12 − 1)·3 and 198 matches in total.
			// Twelve teams with 4 legs gives 1204, which has no case and throws.
			case 1203: return g_fixturedata12_3;
			// 1402 returns 26 rows of 7 matches, which is (14 − 1)·2. This is the only key for
			// fourteen teams.
			case 1402: return g_fixturedata14_2;
			// 1602 returns 30 rows of 8 matches, which is (16 − 1)·2. Indexes run 0–15.
			case 1602: return g_fixturedata16_2;
			// 1802 returns 34 rows of 9 matches, which is (18 − 1)·2, giving 306 matches.
			case 1802: return g_fixturedata18_2;
			// 2002 returns 38 rows of 10 matches, which is (20 − 1)·2. Indexes run 0–19.
			case 2002: return g_fixturedata20_2;
			// 2202 returns 42 rows of 11 matches, which is (22 − 1)·2. Its pairing layout differs
			// from the neighbouring tables, but code that only reads table.Length, row lengths and
			// the two entries of each pair handles it the same way.
			case 2202: return g_fixturedata22_2;
			// 2402 returns the largest table: 46 rows of 12 matches, which is (24 − 1)·2, with
			// indexes 0–23. No team count above 24 has a case.
			case 2402: return g_fixturedata24_2;
			// Every unmatched key ends here, including 6 teams (602), 3 teams, 0 legs and negative
			// values. The message is built from the raw arguments rather than the key, so 6 teams
			// and 2 legs reports both numbers as given. No value is returned on this path, so
			// callers must catch ArgumentException or pass only supported pairs.
			default: throw new System.ArgumentException("No fixture table for " + numTeams + " teams and " + legs + " legs");
		}
	}

}

}
