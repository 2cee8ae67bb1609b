namespace SearchAPI {
    public class Counter {
        private long count;
        private long tolCount;

        /// <summary>
        /// A non-positive total leaves tolCount at zero, and getPercent then divides by zero.
        /// </summary>
        public Counter(long tolCount) {
            if (tolCount > 0) {
                this.tolCount = tolCount;
            }
        }

        /// <summary>
        /// Keeps count within 0..tolCount, so the percentage stays within 0..100.
        /// </summary>
        public void add(long count) {
            this.count += count;
            if (this.count < 0) {
                this.count = 0;
            }
            else if (this.count > tolCount) {
                this.count = tolCount;
            }
        }

        public int getPercent() {
            // For example, 7000 of a 20000 total gives 35.
            return (int)(count * 100 / tolCount);
        }
    }
}
