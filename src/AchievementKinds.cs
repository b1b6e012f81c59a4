// The achievements' thresholds; each name is a PlayerPrefs key of its flag.
public enum coinsAchievement { coins400, coins2000, coins3500, coins6000, coins9000, coins14000, coins20000 }

/// <summary>
/// Each kind has seven members, and Achievements sizes that kind's flag array by this count, so a
/// member's position is the flag index that the getters and setters take.
/// </summary>
public enum goldCoinsAchievement { goldCoins40, goldCoins160, goldCoins280, goldCoins460, goldCoins700, goldCoins1100, goldCoins1800 }

public enum silverCoinsAchievement { silverCoins100, silverCoins320, silverCoins570, silverCoins950, silverCoins1400, silverCoins2200, silverCoins3500 }

public enum bronzeCoinsAchievement { bronzeCoins200, bronzeCoins600, bronzeCoins1000, bronzeCoins1500, bronzeCoins2200, bronzeCoins3500, bronzeCoins5500 }

public enum metersAchievement { meters200, meters1500, meters3000, meters5000, meters7500, meters11500, meters20000 }

public enum shieldAchievement { shield30, shield70, shield120, shield180, shield280, shield420, shield650 }

/// <summary>
/// Listed in the same order as ChocolateAchievement's result array, so chocolate120 is index 2
/// there and in its flags.
/// </summary>
public enum chocolateAchievement { chocolate30, chocolate70, chocolate120, chocolate180, chocolate280, chocolate420, chocolate650 }

public enum startGameAchievement { gameStarted1, gameStarted10, gameStarted20, gameStarted30, gameStarted40, gameStarted50, gameStarted60 }
