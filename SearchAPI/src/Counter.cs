namespace SearchAPI {
    public class Counter {
        private long count;
        private long totalCount;

        /// <summary>
        /// A non-positive total leaves totalCount at zero, and getPercent then divides by zero.
        /// </summary>
        public Counter(long totalCount) {
            if (totalCount > 0) {
                this.totalCount = totalCount;
            }
        }

        /// <summary>
        /// Keeps count within 0..totalCount, so the percentage stays within 0..100.
        /// </summary>
        public void add(long count) {
            this.count += count;
            if (this.count < 0) {
                this.count = 0;
            }
            else if (this.count > totalCount) {
                this.count = totalCount;
            }
        }

        public int getPercent() {
            // For example, 7000 of a 20000 total gives 35.
            return (int)(count * 100 / totalCount);
        }
    }
}
