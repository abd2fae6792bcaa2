/// <summary>
/// Holds the game's English UI strings as public static fields, ordered roughly by first letter
/// until the mode and challenge entries at the end. The code shown reads them only through lambdas
/// such as () =&gt; Messages.day_1, passed to Localize.GetMemberName, whose result then goes to
/// Localize.GetTextValue. Callers therefore name the field rather than its text. The fields are
/// static and not readonly, so any code can reassign a value at run time.
/// </summary>
public class Messages {
	public static string accept = "Accept";
	public static string access_permission = "Access Permission";

    public static string aim_for_the_lower_health = "AIM FOR THE LOWER HEALTH BLOCKS";
    public static string aim_for_the_higher_health = "AIM FOR THE HIGHER HEALTH BLOCKS";
    public static string aim_for_the_same_color = "AIM FOR THE SAME COLOR BLOCKS";
    public static string aim_to_bounce_before_blinking = "AIM TO BOUNCE BEFORE BLINKING OUT";
    public static string aim_to_bounce_from_same_color = "AIM TO BOUNCE FROM SAME COLOR BLOCKS";
    public static string aim_for_the_blocks = "AIM FOR THE BLOCKS";
    public static string best = "BEST";
    public static string best_score = "BEST SCORE";
	public static string cancel = "CANCEL";
	public static string congratulation = "CONGRATULATION!";
	public static string continue_playing = "CONTINUE PLAYING";
	public static string collect = "COLLECT";
    public static string challenge_complete = "CHALLENGE COMPLETE";
    public static string challenge_failed = "CHALLENGE FAILED";
    public static string challenge_locked = "CHALLENGE LOCKED";
    public static string comeback_everyday_to_spin = "COMEBACK EVERYDAY TO SPIN THE WHEEL AND WIN PRIZE";
    public static string character = "character";
    public static string complete_all_100_levels_in = "complete all 100 levels in";
    /// <summary>
    /// day_1 to day_7 are picked by GiftPopup's switch on box index plus one. These seven are the
    /// only day labels it can show; further boxes get an empty string.
    /// </summary>
    public static string day_1 = "Day 1";
    public static string day_2 = "Day 2";
    public static string day_3 = "Day 3";
    public static string day_4 = "Day 4";
    public static string day_5 = "Day 5";
    public static string day_6 = "Day 6";
    public static string day_7 = "Day 7";
    public static string daily = "Daily";
	public static string daily_gift = "daily gift";
    public static string download_this_amazing_game = "#quak is so much FUN!!!Download this amazing game! https://goo.gl/IYJMTm";
    public static string daily_free_spin_available_in = "daily free spin available in";
	public static string download = "download";

    /// <summary>
    /// exit and quit_the_game supply the title and the body of the quit popup that
    /// Navigation.AppExit opens with NotificationType.Exit.
    /// </summary>
    public static string exit = "Exit";
	public static string enjoy_free_gift = "ENJOY FREE GIFT EVERYDAY!";
	public static string enjoy_this_game = "ENJOYING THIS GAME? DOWNLOAD FOR MORE FUN!";
	public static string free = "FREE";
	public static string failed = "failed";
	public static string game_over = "GAME OVER";
	public static string get_your_daily_free_spin_come_back_everyday_for_your_free_spin = "get your daily free spin come back everyday for your free spin";
	public static string hour = "hour";
    public static string enjoying_the_game_if_you_have_a_minute = "Enjoying the game? If you have a minute, please leave us a review!";

    public static string incomplete_level = "INCOMPLETE LEVEL";
    public static string just_managed_a_score = "Just managed a score in #quack of 100! Download the game at https://goo.gl/YSrFqv";
    public static string language = "LANGUAGE";
    public static string later = "Later";
	public static string level = "Level";
	public static string level_complete = "LEVEL COMPLETE";
	public static string level_failed = "LEVEL FAILED";
	public static string level_locked = "LEVEL LOCKED";

	public static string more = "more";
	public static string more_games = "MORE GAMES";
    public static string minute = "minute";
    public static string no = "NO";
    public static string needs_read_write = "Quak needs read and write permission to include screenshot in your share message.";

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as an identifier. The member is still named new,
    /// and a lambda refers to it as Messages.@new.
    /// </summary>
    public static string @new = "NEW";
	public static string next_level = "NEXT LEVEL";
	public static string news = "NEWS";
    public static string new_features_added = "New features added";
    public static string new_mode = "New Mode";
    public static string new_level = "New Level";

    public static string oops = "OOPS!";
	public static string ok = "OK";

	public static string paused = "PAUSED";
    public static string purchase = "PURCHASE";
    public static string play_100_games = "play 100 games";

    public static string quit_the_game = "Quit The Game ?";

    public static string rate = "RATE";
    public static string resume = "RESUME";
    public static string resume_game = "RESUME GAME?";
    public static string removed_all_ad = "Removed all ADS!!";
    public static string restored_all_items = "Restored all items!";
    public static string removed_advertisements = "REMOVED ADVERTISEMENTS!";
	public static string rate_us = "RATE US";

	public static string shared_title = "#twisted_blockz";
	
	public static string share = "SHARE";
	public static string share_anyway = "Share Anyway";
    public static string successfully_purchased = "Successfully Purchased";
    public static string score = "Score";
    public static string settings = "SETTINGS";
    public static string sorry = "SORRY!";
    public static string seconds = "seconds";
    public static string stars = "stars";
    public static string success = "success";
    public static string score_100_in = "score 200 in";
    public static string score_100_to_earn = "score 100 to earn";

    public static string tap_to_jump = "TAP TO JUMP";
    public static string tap_to_bounce = "Tap To Bounce";
    public static string tap_to_switch = "Tap To Switch";
    public static string tap = "TAP";
    public static string to_rotate_left = "TO ROTATE LEFT";
    public static string to_rotate_right = "TO ROTATE RIGHT";
    public static string today_challenge_completed = "TODAY'S CHALLENGE COMPLETED";
    public static string timeup = "TIME UP";
    public static string tutorial = "TUTORIAL";
    public static string there_was_a_problem_connection_to_the_network = "There was a problem during purchase! Please try again.";
    public static string there_was_a_problem_during_restore = "There was a problem during restore purchase! Please try again.";
    /// <summary>
    /// Used by GiftPopup to replace the day label on the current box.
    /// </summary>
    public static string today = "today";
    public static string tap_hold_and_release = "TAP HOLD AND RELEASE";

    public static string unlocked = "UNLOCKED";
	public static string video_stopped_by_user = "Video cancelled - No bonus life acquired";

    /// <summary>
    /// The rubies amounts are written into the text itself, so a different payout needs a matching
    /// entry edited or added here.
    /// </summary>
    public static string win = "WIN";
    public static string you_won = "You won";
    public static string you_won_25_rubies = "You won 25 rubies";
    public static string you_receive_25_rubies = "You receive 25 rubies";
    public static string you_receive_50_rubies = "You receive 50 rubies";
    public static string you_dont_have_enough_rubies = "you don't have enough rubies";

    /// <summary>
    /// From here the entries are grouped by use rather than by letter: short all-caps titles first,
    /// then the goal lines ending in TO EARN 50.
    /// </summary>
    public static string buy = "BUY";
    public static string characters = "CHARACTERS";
    public static string dunk_ball = "DUNK BALL";
    public static string pass_the_line = "PASS THE LINE";
    public static string dip_dop = "DIP DOP";
    public static string bumpy_wheel = "BUMPY WHEEL";
    public static string skip_the_spikes = "SKIP THE SPIKES";
    public static string gravity  ="GRAVITY";
    public static string basketball = "BASKETBALL";
    public static string perfect_landing = "PERFECT LANDING";
    public static string spring_jump = "SPRING JUMP";
    public static string stairs = "STAIRS";
    public static string color_switch = "COLOR SWITCH";
    public static string skip_the_line = "SKIP THE LINE";
    public static string make_me_zero = "MAKE ME ZERO";
    public static string color_match = "COLOR MATCH";
    public static string blink = "BLINK";
    public static string skipping_spike = "SKIPPING SPIKE";

    /// <summary>
    /// Each goal line carries its target and its reward as literal text, so changing either means
    /// editing this value, and adding a goal means adding a field.
    /// </summary>
    public static string score_10_to_earn_50 = "SCORE 10 TO EARN 50";
    public static string score_20_to_earn_50 = "SCORE 20 TO EARN 50";
    public static string score_25_to_earn_50 = "SCORE 25 TO EARN 50";
    public static string score_30_to_earn_50 = "SCORE 30 TO EARN 50";
    public static string score_35_to_earn_50 = "SCORE 35 TO EARN 50";
    public static string score_50_to_earn_50 = "SCORE 50 TO EARN 50";
    public static string survive_till_the_finish_line_to_earn_50 = "SURVIVE TILL THE FINISH LINE TO EARN 50";
    public static string pass_this_landing_practice_to_earn_50 = "PASS THIS LANDING PRACTICE TO EARN 50";
    public static string aim_big_health_blocks_to_become_zero_to_earn_50 = "AIM BIG HEALTH BLOCKS TO BECOME ZERO TO EARN 50";
    public static string bounce_the_stairs_till_the_end_to_earn_50 = "BOUNCE THE STAIRS TILL THE END TO EARN 50";
    public static string dunk_3_times_to_earn_50 = "DUNK 3 TIMES TO EARN 50";
    public static string match_the_color_till_the_end_to_earn_50 = "MATCH THE COLOR TILL THE END TO EARN 50";
    public static string harness_your_spring_motion_to_earn_50 = "HARNESS YOUR SPRING MOTION TO EARN 50";
}
