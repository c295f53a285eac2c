// Stand-in for the Java class com.torvarel.core.persistence.Expiry and its Companion.
using System;
using java.util.concurrent;

namespace com.torvarel.core.persistence
{
    // A time-based expiry is a time in epoch seconds; FOREVER, SESSION and UNTIL_RESTART are the negative values -1, -2, -3.
    public abstract class Expiry
    {
        public static readonly Companion Companion_ = new Companion(null);
        public static readonly Expiry FOREVER = new Lifetime(-1), SESSION = new Lifetime(-2), UNTIL_RESTART = new Lifetime(-3);

        public abstract long expiryTime();

        public abstract long timeRemaining();

        public static Expiry afterDate(int days, int hours, int minutes, int seconds, long fromTime) => Companion_.afterDate(days, hours, minutes, seconds, fromTime);
        public static Expiry afterEpochTime(long timeInSeconds) => Companion_.afterEpochTime(timeInSeconds);
        public static Expiry afterTimeUnit(long value, TimeUnit unit, long fromTime) => Companion_.afterTimeUnit(value, unit, fromTime);
        public static Expiry fromLongValue(long @long) => Companion_.fromLongValue(@long);
        public static bool isExpired(Expiry expiry) => Companion_.isExpired(expiry);

        sealed class Lifetime : Expiry
        {
            readonly long value;

            public Lifetime(long value)
            {
                this.value = value;
            }

            public override long expiryTime() => value;
            public override long timeRemaining() => value;
        }

        sealed class At : Expiry
        {
            readonly long time;

            public At(long time)
            {
                this.time = time;
            }

            public override long expiryTime() => time;
            public override long timeRemaining() => time - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public sealed class Companion
        {
            public Companion(kotlin.jvm.@internal.DefaultConstructorMarker marker)
            {
            }

            public Expiry afterDate(int days, int hours, int minutes, int seconds, long fromTime) =>
                new At(fromTime + ((days * 24L + hours) * 60 + minutes) * 60 + seconds);

            public Expiry afterEpochTime(long timeInSeconds) => new At(timeInSeconds);

            public Expiry afterTimeUnit(long value, TimeUnit unit, long fromTime) => new At(fromTime + unit.toSeconds(value));

            public Expiry fromLongValue(long @long) => @long == -1 ? FOREVER : @long == -2 ? SESSION : @long == -3 ? UNTIL_RESTART : new At(@long);

            public bool isExpired(Expiry expiry) => expiry is At && expiry.timeRemaining() <= 0;
        }
    }
}
